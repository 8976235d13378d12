/*
 * Saves sound on or off in "SoundOn", where 0 means on, so sound is on by default. Start finds
 * every AudioSource once and sets its volume to 1 or 0. SoundController flips the state, swaps the
 * SOn and SOff indicators and saves the new value. AudioSources created after Start are not in the
 * array, so they keep their own volume.
 */
using UnityEngine;

public class SettingController : MonoBehaviour {

	public GameObject SOn;
	public GameObject SOff;
	AudioSource[] audioSourceArr;
	bool isSoundOn;

	public GameObject AudioListenerGO;

	// Use this for initialization
	void Start () {
		// Collected once; SoundController must not run before Start, or the array is still null.
		audioSourceArr = FindObjectsOfType<AudioSource>();
		SOn.SetActive(false);
		SOff.SetActive(false);
		if(PlayerPrefs.GetInt("SoundOn")==0){
			SOn.SetActive(true);
			isSoundOn = true;
			for(int i=0; i< audioSourceArr.Length; i++){
				audioSourceArr[i].volume=1;
			}
		}
		else{
			SOff.SetActive(true);
			isSoundOn = false;
			for(int i=0; i< audioSourceArr.Length; i++){
				audioSourceArr[i].volume=0;
			}


		}

	}

	/// <summary>
	/// Both indicators are hidden first, so exactly one ends up visible.
	/// </summary>
	public void SoundController(){
		SOn.SetActive(false);
		SOff.SetActive(false);

		if(!isSoundOn){
			for(int i=0; i< audioSourceArr.Length; i++){
				audioSourceArr[i].volume=1;
			}

			isSoundOn=true;
			SOn.SetActive(true);
			PlayerPrefs.SetInt("SoundOn",0);
		}
		else{

			isSoundOn = false;
			SOff.SetActive(true);
			PlayerPrefs.SetInt("SoundOn",1);
			for(int i=0; i< audioSourceArr.Length; i++){
				audioSourceArr[i].volume=0;
			}
		}
	}



}
