/*
 * Starts a delayed vehicle reset when something stays inside this water trigger. It shows the
 * water drops, plays the reset button animation and calls Refresh, which resets the vehicle after
 * 8 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterScript : MonoBehaviour
{
	public GameObject resetButton;
	public ControllerScript controller;

	public WaterScript()
	{
	}

	public virtual void OnTriggerStay(Collider trig)
	{
		// The isInWater flag and the check on the playing animation keep this block from running
		// on every physics step the collider stays inside. A reset clears the flag.
		if (!controller.isInWater && !controller.ResetButton.GetComponent<Animation>().IsPlaying("ResetBtnAnim"))
		{
			if (controller.waterDrops && !controller.waterDrops.activeSelf)
			{
				controller.waterDrops.SetActive(true);
			}
			Debug.Log(" ResetBtnAnim ");
			controller.isInWater = true;
			controller.ResetButton.GetComponent<Animation>().Play("ResetBtnAnim");
			controller.Refresh();
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
	}

	public virtual void Main()
	{
	}
}
