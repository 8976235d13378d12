/*
 * Runs first-launch help: the vehicle-selection help shows on Start while "FirstTimeLaunch" is 0.
 * Hiding it sets the flag to 1 and chains to the environment help.
 */
using UnityEngine;

public class MainMenuHelp : MonoBehaviour {

	int FirstTimeLaunch;
	public GameObject trainSelectionHelp,EnvirmentHelp;

	void Awake(){
		trainSelectionHelp.SetActive(false);
		EnvirmentHelp.SetActive(false);
		// Read in Awake so Start sees the value before any help panel changes it.
		FirstTimeLaunch=PlayerPrefs.GetInt("FirstTimeLaunch");
	}

	// Use this for initialization
	void Start () {
		if(FirstTimeLaunch==0){
			showTrainSelectionHelp();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showTrainSelectionHelp(){
		trainSelectionHelp.SetActive(true);
		
	}

	public void showEnirmentHelp(){
		EnvirmentHelp.SetActive(true);
	}

	public void hideTrainSelectionHelp(){
		// The activeSelf check means only the first dismissal saves the flag and opens the
		// environment help.
		if(trainSelectionHelp.activeSelf){
			trainSelectionHelp.SetActive(false);
			PlayerPrefs.SetInt("FirstTimeLaunch",1);
			showEnirmentHelp();
		}
	}

	public void hideEnirmentHelp(){
		EnvirmentHelp.SetActive(false);
	}
}
