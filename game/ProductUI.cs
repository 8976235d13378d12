using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop entry display holding the price, name, consumable count and lock/purchased images; this
/// class only stores the references.
/// </summary>
public class ProductUI : MonoBehaviour {

    public Text PriceInCoins;
    public Text PriceInDiamonds;
    public Text Name;
    
    public Text ConsumablePurchasedCount;

    public GameObject  NonConsumableLockedImage;
    public GameObject  NonConsumablePurchasedImage;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
