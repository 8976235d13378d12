/*
 * Deactivates its own game object whenever HideBO is called.
 */
using UnityEngine;

public class BlackOutHandler : MonoBehaviour {
	
	
	public virtual void  HideBO (){
		gameObject.SetActive(false);
	}
}
