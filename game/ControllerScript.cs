/*
 * Spawns the player's vehicle for the current level and moves it back to a checkpoint when a reset
 * is asked for. Start reads the stored level number and calls initCars, which picks a prefab and
 * places it at that level's spawn point. A reset can come from three places: WaterScript calls
 * Refresh, which runs ReSETClick after 8 seconds; Update sees a "VideoWatched" flag in
 * PlayerPrefs; or a button calls ReSETClick directly. ReSETClick needs Controller, the vehicle and
 * the level's ring list to exist already.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class ControllerScript : MonoBehaviour
{
	public GameObject newVehicle;
	public GameController Controller;
	public GameObject ResetButton;
	public bool isInWater;
	public RectTransform Arrow;
	public GameObject RingCamera;
	public GameObject waterDrops;
	public bool isStartGame;
	public int SelectedVehicle;
	[NonSerialized]
	public static Transform spawnPoint;
	public Transform[] spawnPointSet;
	public GameObject[] Cars;
	public int currentLevelNumber;
	public GameObject LevelFailed;

	public ControllerScript()
	{
		SelectedVehicle = 12;
	}

	public virtual void Start()
	{
		currentLevelNumber = PlayerPrefs.GetInt("levelNo");
		if (waterDrops)
		{
			waterDrops.SetActive(false);
		}
		initCars();
		Controller = GetComponent<GameController>();
	}

	/// <summary>
	/// PlayerPrefs is polled every frame. The flag is set back to 0 right after the reset, so each
	/// time it is set to 1 the reset runs once.
	/// </summary>
	public virtual void Update()
	{
		if (PlayerPrefs.GetInt("VideoWatched") == 1)
		{
			ReSETClick();
			PlayerPrefs.SetInt("VideoWatched", 0);
		}
	}

	public virtual void initCars()
	{
		int vehicleIndex = 0;
		// Level 0 always spawns Cars[1], whatever the stored selection is. Every other level
		// spawns the prefab at the stored "SelectedVehicleNum" index.
		if (currentLevelNumber != 0)
		{
			vehicleIndex = PlayerPrefs.GetInt("SelectedVehicleNum");
			newVehicle = Instantiate(Cars[vehicleIndex]);
			newVehicle.transform.position = spawnPointSet[GameConstants.LevelNo].position;
			newVehicle.transform.rotation = spawnPointSet[GameConstants.LevelNo].rotation;
			Debug.Log(" Ricksha with Carts is On. ");
		}
		else
		{
			newVehicle = Instantiate(Cars[vehicleIndex + 1]);
			newVehicle.transform.position = spawnPointSet[GameConstants.LevelNo].position;
			newVehicle.transform.rotation = spawnPointSet[GameConstants.LevelNo].rotation;
			Debug.Log(" Ricksha without Carts is On. ");
		}
	}

	public virtual void Refresh()
	{
		// The delay uses scaled time. StopRefresh or a manual reset cancels it.
		Invoke("ReSETClick", 8f);
	}

	public virtual void StopRefresh()
	{
		waterDrops.SetActive(false);
		isInWater = false;
		CancelInvoke("ReSETClick");
	}

	public virtual void ReSETClick()
	{
		LevelFailed.SetActive(false);
		Time.timeScale = 1f;
		if (PlayerPrefs.GetInt("SoundOn") == 3)
		{
			Controller.GameSounds.ButtonAudioSource.Play();
		}
		waterDrops.SetActive(false);
		// Any reset still scheduled by Refresh is cancelled, so the vehicle is not moved a second
		// time.
		CancelInvoke("ReSETClick");
		isInWater = false;
		Debug.Log(RuntimeServices.op_Addition(" GameConstants.LevelNo ", GameConstants.LevelNo));
		Transform spawnPoint = null;
		// The vehicle respawns at the first child of the first active ring. If that ring is tagged
		// "FinalRing", it uses the second-to-last ring's child instead. For example, with rings 0
		// and 1 inactive and ring 2 active, it spawns at ring 2's child. If no ring is active, it
		// uses the level spawn point.
		for (int i = 0; i < Controller.LevelDetails.RingsArr.Length; i++)
		{
			Debug.Log(" Controller level details");
			if (Controller.LevelDetails.RingsArr[i].activeSelf)
			{
				Debug.Log(RuntimeServices.op_Addition("What type of Ring: ", Controller.LevelDetails.RingsArr[i]));
				spawnPoint = Controller.LevelDetails.RingsArr[i].transform.GetChild(0).transform;
				if (Controller.LevelDetails.RingsArr[i].tag == "FinalRing")
				{
					spawnPoint = Controller.LevelDetails.RingsArr[Controller.LevelDetails.RingsArr.Length - 2].transform.GetChild(0).transform;
				}
				break;
			}
			spawnPoint = spawnPointSet[GameConstants.LevelNo];
		}
		newVehicle.transform.position = spawnPoint.position;
		newVehicle.transform.rotation = spawnPoint.rotation;
	}

	public virtual void Main()
	{
	}
}
