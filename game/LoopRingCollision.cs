/*
 * Switches the controller object on once something has stayed in this trigger for one second, and
 * switches it off as soon as that thing leaves.
 */
using UnityEngine;

public class LoopRingCollision : MonoBehaviour {
	
	public GameObject controller;
	public bool check;
	
	public virtual void  Start (){
		check=false;
	}
	
	public virtual void  OnTriggerStay ( Collider collisionInfo  ){
		if(check==false)
		{
			Invoke("CameraEnable",1f);
			// The check flag stops OnTriggerStay from queuing another call on every physics step.
			check=true;
			
		}
	}
	public virtual void  OnTriggerExit ( Collider collisionInfo  ){
		// Cancelling here stops a pending CameraEnable from reactivating the controller after
		// exit.
		CancelInvoke("CameraEnable");
		controller.SetActive(false);
		check=false;
		
	}
	
	public virtual void  CameraEnable (){
		if(controller.activeSelf==false)
			controller.SetActive(true);
	}
}
