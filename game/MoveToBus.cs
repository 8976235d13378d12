/*
 * Declares an empty component; its only method has no body.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveToBus : MonoBehaviour
{
	public MoveToBus()
	{
	}

	public virtual void Main()
	{
	}
}
