/*
 * Runs one gameplay level from start to end. Start reads the stored level number first, because
 * initLevels keeps only the matching entry of Levels and destroys the others, and the kept level's
 * LevelInfo becomes LevelDetails. Several delays then run in turn: after 0.6 s Initializing finds
 * the vehicle's cameras and lights and applies the stored control scheme, and after 1 s the
 * objective dialog opens and slows time to almost nothing. When the player confirms it, normal
 * time returns and the timer starts 0.5 s later. FixedUpdate watches the passenger counts and
 * completes the level. The button handlers pause, resume, restart, advance or leave the level, and
 * each one restores the time scale before loading another scene.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Counts 0, 1, 2 for the camera cycle in CameraClick.
	/// </summary>
	private int cameraCount;
	private int switchCount;
	[HideInInspector]
	public LevelInfo LevelDetails;
	private GameObject GCCamera1;
	private GameObject GCCamera2;
	private GameObject GCPoliceLight1;
	private GameObject GCPoliceLight2;
	public GameObject blackOut;
	public GameObject policeOnLight;
	public GameObject policeOffLight;
	public GameTimer gameTimerController;
	public Text ObjectiveText;
	public GameObject[] Levels;
	public int NoOfPickPeoples;
	public int NoOfDropPeoples;
	public GameObject ObjectiveDia;
	public GameObject SeatBeltDialogue;
	public GameObject PauseController;
	public GameObject GameCompletedController;
	public GameObject GameFailedController;
	public SoundController GameSounds;
	public int CurrentPickPeople;
	public int CurrentDropPeople;
	public bool isGameCompleted;
	public GameObject TiltController;
	public GameObject StreeingController;
	public GameObject ArrowController;
	public GameObject TiltImage;
	public GameObject StreeingImage;
	public GameObject ArrowImage;
	public Text CashText;
	public GameObject DolarShowing;
	public GameObject Dollar;
	public GameObject Setting;
	public Text CoinsText;
	public GameObject[] Cars;
	public GameObject SelectedCar;
	public bool viperToggleBool;

	/// <summary>
	/// By default, five passengers must be picked up and five dropped off to finish a level.
	/// </summary>
	public GameController()
	{
		NoOfPickPeoples = 5;
		NoOfDropPeoples = 5;
		viperToggleBool = true;
	}

	public virtual void Start()
	{
		Setting.SetActive(false);
		DolarShowing.SetActive(false);
		GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
		Debug.Log(RuntimeServices.op_Addition("level num is ", GameConstants.LevelNo));
		ObjectiveDia.SetActive(false);
		SeatBeltDialogue.SetActive(false);
		PauseController.SetActive(false);
		GameCompletedController.SetActive(false);
		// Invoke uses scaled time, but the time scale is still 1 at this point. So Initializing,
		// at 0.6 s, runs before the dialog appears at 1 s.
		Invoke("DialogApearing", 1f);
		initLevels();
		ManageCash();
		CoinsText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
		blackOut.SetActive(true);
		Invoke("Initializing", 0.6f);
	}

	public virtual void ManageCash()
	{
		int cash = PlayerPrefs.GetInt("Cash");
		CashText.text = RuntimeServices.op_Addition(string.Empty, cash);
	}

	public virtual void ManageDrivingControl()
	{
		SwitchButtonClick();
	}

	public virtual void SwitchButtonClick()
	{
		// Values 0, 1 and 2 select the arrow, steering and tilt controls. Any other stored value
		// leaves every control object as it is.
		int controlType = PlayerPrefs.GetInt("ControllSelect");
		if (controlType == 0)
		{
			TiltController.SetActive(false);
			StreeingController.SetActive(false);
			ArrowController.SetActive(true);
		}
		else if (controlType == 1)
		{
			TiltController.SetActive(false);
			StreeingController.SetActive(true);
			ArrowController.SetActive(false);
		}
		else if (controlType == 2)
		{
			TiltController.SetActive(true);
			StreeingController.SetActive(false);
			ArrowController.SetActive(false);
		}
	}

	public virtual void DialogApearing()
	{
		ObjectiveDia.SetActive(true);
		// Time is slowed close to zero rather than stopped. Anything scheduled with Invoke while
		// the dialog is open is delayed by the same factor.
		Time.timeScale = 0.0001f;
	}

	public virtual void DialogDisApearing()
	{
		ObjectiveDia.SetActive(false);
		Time.timeScale = 1f;
		// The timer starts half a second after time returns to normal speed.
		Invoke("InitializeValues", 0.5f);
	}

	public virtual void BeltDialogue()
	{
		SeatBeltDialogue.SetActive(true);
		Time.timeScale = 0.1f;
	}

	public virtual void OkOnBeltDialogue()
	{
		SeatBeltDialogue.SetActive(false);
		Time.timeScale = 1f;
	}

	public virtual void initLevels()
	{
		// Every level other than the current one is destroyed. If LevelNo is outside the array,
		// none is kept and LevelDetails stays unset.
		for (int i = 0; i < Levels.Length; i++)
		{
			if (i == GameConstants.LevelNo)
			{
				Levels[i].SetActive(true);
				LevelDetails = Levels[i].GetComponent<LevelInfo>();
			}
			else
			{
				UnityEngine.Object.Destroy(Levels[i]);
			}
		}
	}

	public virtual void InitializeValues()
	{
		gameTimerController.isGameStart = true;
	}

	public virtual void Initializing()
	{
		blackOut.SetActive(false);
		// The cameras and police lights are children of the bus spawned in ControllerScript.Start.
		GCCamera1 = GameObject.Find("GCCamera1");
		GCCamera2 = GameObject.Find("GCCamera2");
		GCPoliceLight1 = GameObject.Find("GCPoliceLight1");
		GCPoliceLight2 = GameObject.Find("GCPoliceLight2");
		// Each object is hidden only if it was found. PoliceLightClick and CameraClick use these
		// objects later without checking.
		if (GCCamera1)
		{
			GCCamera1.SetActive(false);
		}
		if (GCCamera2)
		{
			GCCamera2.SetActive(false);
		}
		if (GCPoliceLight1)
		{
			GCPoliceLight1.SetActive(false);
		}
		if (GCPoliceLight2)
		{
			GCPoliceLight2.SetActive(false);
		}
		ManageDrivingControl();
	}

	public virtual void toggleViper()
	{
		GameObject[] vipers = GameObject.FindGameObjectsWithTag("Vipers");
		for (int i = 0; i < vipers.Length; i++)
		{
			Animator animator = vipers[i].GetComponent<Animator>();
			// Every animator gets the value before the flip, so the first call sets ViperMoving to
			// true and the second sets it to false.
			animator.SetBool("ViperMoving", viperToggleBool);
		}
		viperToggleBool = !viperToggleBool;
	}

	public virtual void HornClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.HornAudioSource.Play();
		}
	}

	public virtual void HornClickEnd()
	{
		GameSounds.HornAudioSource.Stop();
	}

	public virtual void PoliceLightClick()
	{
		Debug.Log("PoliceLightClick");
		// The two indicator objects swap. The vehicle lights turn on when the "on" indicator was
		// showing, and turn off otherwise.
		if (policeOnLight.activeSelf)
		{
			policeOffLight.SetActive(true);
			policeOnLight.SetActive(false);
			GCPoliceLight1.SetActive(true);
			GCPoliceLight2.SetActive(true);
		}
		else
		{
			policeOffLight.SetActive(false);
			policeOnLight.SetActive(true);
			GCPoliceLight1.SetActive(false);
			GCPoliceLight2.SetActive(false);
		}
	}

	public virtual void CameraClick()
	{
		// Each click moves to the next of three states: camera 1 only, camera 2 only, then
		// neither.
		if (cameraCount == 0)
		{
			cameraCount++;
			GCCamera1.SetActive(true);
			GCCamera2.SetActive(false);
		}
		else if (cameraCount == 1)
		{
			cameraCount++;
			GCCamera1.SetActive(false);
			GCCamera2.SetActive(true);
		}
		else if (cameraCount == 2)
		{
			cameraCount = 0;
			GCCamera1.SetActive(false);
			GCCamera2.SetActive(false);
		}
	}

	public virtual void FixedUpdate()
	{
		if (!isGameCompleted)
		{
			// Setting the flag first makes completion fire only once, even though FixedUpdate
			// keeps running during the 2-second delay.
			if (CurrentPickPeople == NoOfPickPeoples && CurrentDropPeople == NoOfDropPeoples)
			{
				isGameCompleted = true;
				Invoke("GameCompleted", 2f);
			}
			ObjectiveText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("\tPick Passengers : ", CurrentPickPeople), " / "), NoOfPickPeoples);
		}
	}

	public virtual void GameCompleted()
	{
		int levelLockFrom = PlayerPrefs.GetInt("levelLockFrom");
		levelLockFrom++;
		Debug.Log(RuntimeServices.op_Addition("Level Lock From: ", levelLockFrom));
		Debug.Log(RuntimeServices.op_Addition("Total levels are : ", GameConstants.TotalLevel));
		// Progress is capped at TotalLevel + 1. With TotalLevel 8 and a stored 9, the incremented
		// 10 is saved as 9.
		if (levelLockFrom > GameConstants.TotalLevel + 1)
		{
			levelLockFrom = GameConstants.TotalLevel + 1;
		}
		PlayerPrefs.SetInt("levelLockFrom", levelLockFrom);
		GameConstants.LevelLockFrom = PlayerPrefs.GetInt("levelLockFrom");
		// This reaches the ad object by its name and does not go through the AdInitializerJS
		// static methods.
		GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");
		GameCompletedController.SetActive(true);
		Time.timeScale = 0.0001f;
		Debug.Log("Game Completed");
	}

	public virtual void Update()
	{
	}

	public virtual void okClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		DialogDisApearing();
	}

	public virtual void PauseClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Time.timeScale = 0.0001f;
		PauseController.SetActive(true);
		GameObject.Find("AdInitializer").SendMessage("ShowGamePausedAddNonStatic");
	}

	public virtual void ResumeClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Time.timeScale = 1f;
		PauseController.SetActive(false);
	}

	public virtual void RestartClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Time.timeScale = 1f;
		Debug.Log(RuntimeServices.op_Addition("Restart Level Num ", GameConstants.LevelNo));
		Application.LoadLevel("GamePlay");
	}

	public virtual void NextClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Time.timeScale = 1f;
		// The next level is clamped to TotalLevel. With TotalLevel 8, finishing level 8 reloads
		// level 8.
		GameConstants.LevelNo++;
		if (GameConstants.LevelNo > GameConstants.TotalLevel)
		{
			GameConstants.LevelNo = GameConstants.TotalLevel;
		}
		PlayerPrefs.SetInt("levelNo", GameConstants.LevelNo);
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Next Level Num ", GameConstants.LevelNo), "GameConstants.TotalLevel "), GameConstants.TotalLevel));
		Application.LoadLevel("GamePlay");
	}

	public virtual void HomeClick()
	{
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Time.timeScale = 1f;
		Debug.Log(RuntimeServices.op_Addition("Level Num ", GameConstants.LevelNo));
		Debug.Log(RuntimeServices.op_Addition("Level Lock From ", GameConstants.LevelLockFrom));
		Application.LoadLevel("MainMenu");
		GameObject.Find("AdInitializer").SendMessage("ShowBackToMainMenuScreenAddNonStatic");
	}

	public virtual void LevelFailed()
	{
		Debug.Log("Game controller level failed");
		blackOut.SetActive(true);
		// The blackout covers the screen for half a second of scaled time before the failure
		// dialog is shown.
		Invoke("LevelFailedController", 0.5f);
	}

	public virtual void LevelFailedController()
	{
		blackOut.SetActive(false);
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
		GameFailedController.SetActive(true);
		Time.timeScale = 0.0001f;
	}

	public virtual void Main()
	{
	}
}
