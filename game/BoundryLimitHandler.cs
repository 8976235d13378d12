/*
 * Fails the level when a collider tagged "PlayerColider" enters this trigger. It does this through
 * the assigned GameController.
 */
using System;
using UnityEngine;

[Serializable]
public class BoundryLimitHandler : MonoBehaviour
{
	public GameController gController;

	public BoundryLimitHandler()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider otherObj)
	{
		if (otherObj.CompareTag("PlayerColider"))
		{
			// Sending a message calls LevelFailed by name on the controller's object instead of
			// calling it directly.
			gController.SendMessage("LevelFailed");
		}
	}

	public virtual void ResetCar()
	{
		Debug.Log("player car");
		// This call is skipped when no controller is assigned.
		if (gController)
		{
			gController.LevelFailed();
		}
	}

	public virtual void Main()
	{
	}
}
