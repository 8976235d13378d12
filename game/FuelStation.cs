/*
 * Declares an empty component; its only method has no body.
 */
using System;
using UnityEngine;

[Serializable]
public class FuelStation : MonoBehaviour
{
	public FuelStation()
	{
	}

	public virtual void Main()
	{
	}
}
