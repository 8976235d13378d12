/*
 * Declares an empty component; its only method has no body.
 */
using System;
using UnityEngine;

[Serializable]
public class LangDemoJS : MonoBehaviour
{
	public LangDemoJS()
	{
	}

	public virtual void Main()
	{
	}
}
