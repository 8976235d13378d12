// Stand-ins for outside code that cannot be had here: Boo's runtime helper, the car-controller
// asset's settings, the mirror asset, the ad service and the rewarded-video service. Each shows
// nothing and does only what the game's calls need.
using System;
using UnityEngine;

namespace Boo.Lang.Runtime
{
	/// <summary>
	/// Stand-in for Boo's runtime: the + of the converted scripts joins its operands as text.
	/// </summary>
	public static class RuntimeServices
	{
		public static string op_Addition(object lhs, object rhs) { return string.Concat(lhs, rhs); }
	}
}

/// <summary>
/// Stand-in for the car-controller asset's settings: only the two steering flags.
/// </summary>
public class RCC_Settings
{
	public static RCC_Settings Instance = new RCC_Settings();
	public bool useAccelerometerForSteering, useSteeringWheelForSteering;
}

/// <summary>
/// Stand-in for the mirror asset: it makes its reflection texture when it starts.
/// </summary>
public class MirrorReflection : MonoBehaviour
{
	public static RenderTexture m_ReflectionTexture;
	void Start() { m_ReflectionTexture = new RenderTexture { name = "MirrorReflectionTexture" }; }
}

/// <summary>
/// Stand-in for the ad service, the receiver of the "...NonStatic" messages on the object named
/// AdInitializer: it logs which ad was asked for and shows none.
/// </summary>
public class AdService : MonoBehaviour
{
	void Asked(string ad) { Debug.Log("Ad service: " + ad + " ad asked for, none shown"); }
	void ShowStartButtonPressAddNonStatic() { Asked("StartButtonPress"); }
	void ShowGamePlayStartAddNonStatic() { Asked("GamePlayStart"); }
	void ShowGamePausedAddNonStatic() { Asked("GamePaused"); }
	void ShowGameCompleteScreenAddNonStatic() { Asked("GameCompleteScreen"); }
	void ShowGameFaillScreenAddNonStatic() { Asked("GameFaillScreen"); }
	void ShowBackToMainMenuScreenAddNonStatic() { Asked("BackToMainMenuScreen"); }
	void ShowSelectionScreenEntredAdNonStatic() { Asked("SelectionScreenEntred"); }
	void ShowGameStartedAddNonStatic() { Asked("GameStarted"); }
}

/// <summary>
/// Stand-in for the rewarded-video service: shows nothing, logs the request and reports the
/// video as watched.
/// </summary>
public static class RewardedVideoService
{
	public static void Show(Action<bool> onFinished)
	{
		Debug.Log("Rewarded video service: video asked for, none shown, reported as watched");
		onFinished(true);
	}
}
