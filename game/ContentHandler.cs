/*
 * Contract that SelectionMenu uses to set up and refresh a purchasable content list.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ContentHandler : MonoBehaviour {

	public abstract void InitContent ();

    public abstract void RefreshAfterPurchase(GameObject o);

	public abstract void RefreshIgnorePurchase ();
}
