/*
 * Deactivates the assigned dialog object whenever its Hide method is invoked.
 */
using System;
using UnityEngine;

[Serializable]
public class DialogEnd : MonoBehaviour
{
	public GameObject dialogController;

	public DialogEnd()
	{
	}

	public virtual void Hide()
	{
		dialogController.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
