/*
 * Forwards each of eight named ad events to the matching static method on AdInitializerJS, so
 * other objects can trigger ads through an instance method. These calls work only after an
 * AdInitializerJS component has run its Start and stored its game object.
 */
using System;
using UnityEngine;

[Serializable]
public class AdCallingTestJS : MonoBehaviour
{
	public AdCallingTestJS()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// The ad call is passed straight on; no check or state is kept here.
	/// </summary>
	public virtual void ShowStartButtonPressAdd()
	{
		AdInitializerJS.ShowStartButtonPressAdd();
	}

	public virtual void ShowGamePlayStartAdd()
	{
		AdInitializerJS.ShowGamePlayStartAdd();
	}

	public virtual void ShowGamePausedAdd()
	{
		AdInitializerJS.ShowGamePausedAdd();
	}

	public virtual void ShowGameCompleteScreenAdd()
	{
		AdInitializerJS.ShowGameCompleteScreenAdd();
	}

	public virtual void ShowGameFaillScreenAdd()
	{
		AdInitializerJS.ShowGameFaillScreenAdd();
	}

	public virtual void ShowBackToMainMenuScreenAdd()
	{
		AdInitializerJS.ShowBackToMainMenuScreenAdd();
	}

	public virtual void ShowSelectionScreenEntredAd()
	{
		AdInitializerJS.ShowSelectionScreenEntredAd();
	}

	public virtual void ShowGameStartedAdd()
	{
		AdInitializerJS.ShowGameStartedAdd();
	}

	public virtual void Main()
	{
	}
}
