/*
 * Lets any code ask for an ad by calling a static method, without holding a reference to the ad
 * object. Start stores this component's game object in a shared static field. Each static Show
 * method then sends a message named after the event, with a "NonStatic" suffix, to that object. A
 * component on the same object is expected to handle the message. If any Show method runs before
 * Start has stored the object, the static field is still unset.
 */
using System;
using UnityEngine;

[Serializable]
public class AdInitializerJS : MonoBehaviour
{
	/// <summary>
	/// This is shared by every caller. When more than one instance exists, the instance whose Start
	/// ran last decides where messages go.
	/// </summary>
	[NonSerialized]
	public static GameObject CurrentgameObject;

	public AdInitializerJS()
	{
	}

	public virtual void Start()
	{
		CurrentgameObject = gameObject;
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// SendMessage looks up a method with this exact name on every component of the stored object,
	/// so the string has to match the receiver's method name.
	/// </summary>
	public static void ShowStartButtonPressAdd()
	{
		CurrentgameObject.SendMessage("ShowStartButtonPressAddNonStatic");
	}

	public static void ShowGamePlayStartAdd()
	{
		CurrentgameObject.SendMessage("ShowGamePlayStartAddNonStatic");
	}

	public static void ShowGamePausedAdd()
	{
		CurrentgameObject.SendMessage("ShowGamePausedAddNonStatic");
	}

	public static void ShowGameCompleteScreenAdd()
	{
		CurrentgameObject.SendMessage("ShowGameCompleteScreenAddNonStatic");
	}

	public static void ShowGameFaillScreenAdd()
	{
		CurrentgameObject.SendMessage("ShowGameFaillScreenAddNonStatic");
	}

	public static void ShowBackToMainMenuScreenAdd()
	{
		CurrentgameObject.SendMessage("ShowBackToMainMenuScreenAddNonStatic");
	}

	public static void ShowSelectionScreenEntredAd()
	{
		CurrentgameObject.SendMessage("ShowSelectionScreenEntredAdNonStatic");
	}

	public static void ShowGameStartedAdd()
	{
		CurrentgameObject.SendMessage("ShowGameStartedAddNonStatic");
	}

	public virtual void Main()
	{
	}
}
