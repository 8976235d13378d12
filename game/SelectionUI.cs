/*
 * Drives the level selection screen. It shows the saved coin total and stores the last level index
 * in GameConstants.TotalLevel. Entries from the saved levelLockFrom index onward are marked by
 * enabling their second child. LevelBPressed saves the chosen level number. NextClick and
 * HomeClick show the loading panel and load GamePlay or MainMenu. Button sounds play only when
 * SoundOn is 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SelectionUI : MonoBehaviour {
	public GameObject[] Levels;
	public Text CoinsText;
	[HideInInspector]
	public bool isSelectedHoverChange=false;
	public SoundController GameSounds;
	public GameObject Loading;
	// Use this for initialization
	public virtual void  Start () {
		
		CoinsText.text=PlayerPrefs.GetInt("TotalCoins").ToString();
		
		// TotalLevel holds the last valid index, so 8 level entries give 7.
		GameConstants.TotalLevel=Levels.Length-1;
		Loading.SetActive(false);
		LockedLevels();
	}
	
	
	public virtual void  LockedLevels (){
		GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
		
		GameConstants.LevelLockFrom=PlayerPrefs.GetInt("levelLockFrom");
		// An unsaved levelLockFrom reads as 0. It is saved as 1, so index 0 stays open and index 1
		// upward gets child 1 shown.
		if(PlayerPrefs.GetInt("levelLockFrom")==0)
		{
			PlayerPrefs.SetInt("levelLockFrom",1);
			GameConstants.LevelLockFrom=PlayerPrefs.GetInt("levelLockFrom");
		}
		Debug.Log("Lock From "+GameConstants.LevelLockFrom);
		// Child 1 of each entry is shown for indices at or above LevelLockFrom and hidden below
		// it.
		for(int i=0;i<Levels.Length;i++)
		{
			if(i>= GameConstants.LevelLockFrom)
			{
				Debug.Log("Locking"+i+" Enabling"+Levels[i].transform.GetChild(1));
				Levels[i].transform.GetChild(1).gameObject.SetActive(true);
			}
			else
			{
				Debug.Log("un Locking"+i+" Disabling"+Levels[i].transform.GetChild(1));
				Levels[i].transform.GetChild(1).gameObject.SetActive(false);
			}
		}
	}
	public virtual void  LevelBPressed ( int  LNo  ){
		
		if (PlayerPrefs.GetInt("SoundOn")==3) {
			GameSounds.ButtonAudioSource.Play ();
		}
		
		
		for(int i=0;i<Levels.Length;i++)
		{
			if(i==LNo)
			{
				// If child 0 is active, only levelNo is saved. Otherwise child 1 is shown, child 0
				// is scaled to 1.1 and GameConstants.LevelNo is also updated.
				if(Levels[i].transform.GetChild(0).gameObject.activeSelf)
				{
					PlayerPrefs.SetInt("levelNo",LNo);
				}
				else{
					Levels[i].transform.GetChild(1).gameObject.SetActive(true);
					Levels[i].transform.GetChild(0).transform.localScale=new Vector3(1.1f,1.1f,1.1f);
					PlayerPrefs.SetInt("levelNo",LNo);
					GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
				}
			}
			else
			{
				// Every other entry hides its child 2 unless isSelectedHoverChange is set.
				if(isSelectedHoverChange==false)
					Levels[i].transform.GetChild(2).gameObject.SetActive(false);
			}
		}
		
	}
	public virtual void  NextClick (){
		if (PlayerPrefs.GetInt("SoundOn")==3) {
			GameSounds.ButtonAudioSource.Play ();
		}
		
		Loading.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	public virtual void  HomeClick (){
		if (PlayerPrefs.GetInt("SoundOn")==3) {
			GameSounds.ButtonAudioSource.Play ();
		}
		Loading.SetActive(true);
		Application.LoadLevel("MainMenu");
	}
}
