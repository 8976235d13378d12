/*
 * Runs the settings panel. It keeps a sound toggle saved as SoundOn (3 on, 2 off) and a choice of
 * three control schemes saved as ControllSelect. The toggle image sits at x 40 for on and -40 for
 * off. Choosing a scheme turns its C0, C1 or C2 image white and the others grey, saves the choice
 * and notifies gameController if one is assigned. SettingClick and BackClick show and hide the
 * Setting panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingHandler : MonoBehaviour {
	public GameObject Setting;
	public int isSoundOn=3 ;
	public Transform soundImage;
	public Transform C0;
	public Transform C1;
	public Transform C2;
	public GameController gameController;
	public SoundController GameSounds;
	// Use this for initialization
	public virtual void  Start (){
		Debug.Log("setting start");
		// The saved value is read so the toggle image shows it; an unsaved SoundOn starts as 3 (on).
		isSoundOn= PlayerPrefs.GetInt("SoundOn");
		
		if(isSoundOn==0)
			isSoundOn=3;
		// Saving the defaulted value means later reads of SoundOn get 3 instead of 0.
		PlayerPrefs.SetInt("SoundOn",isSoundOn);
		if(isSoundOn==3)
			soundImage.localPosition=new Vector3(40,soundImage.localPosition.y,soundImage.localPosition.z);
		else
			soundImage.localPosition=new Vector3(-40,soundImage.localPosition.y,soundImage.localPosition.z);
		
		
		// Restores the saved scheme highlight at start. An unsaved choice reads as 0 and selects
		// C0, and this call also plays the button sound when sound is on.
		ControllSelect(PlayerPrefs.GetInt("ControllSelect"));
	}
	
	public virtual void  SoundClick (){
		// The stored value is read, not the field, so the toggle always flips what is saved.
		isSoundOn= PlayerPrefs.GetInt("SoundOn") ;
		Debug.Log("isSoundOn "+isSoundOn);
		if(isSoundOn==3)
		{
			soundImage.localPosition=new Vector3(-40,soundImage.localPosition.y,soundImage.localPosition.z);
			isSoundOn=2;
			Debug.Log("isSoundOn "+isSoundOn+" -40f ");
		}
		else
		{
			soundImage.localPosition=new Vector3(40,soundImage.localPosition.y,soundImage.localPosition.z);
			isSoundOn=3;
			Debug.Log("isSoundOn "+isSoundOn+" 40f ");
		}
		
		PlayerPrefs.SetInt("SoundOn",isSoundOn);
		// Switching on plays the click and starts the background music looping if it is not
		// already playing. Switching off stops the music and plays no click.
		if(PlayerPrefs.GetInt("SoundOn")==3)
		{
			GameSounds.ButtonAudioSource.Play();
			if(!GameSounds.BackGAudioSource.isPlaying)
			{
				GameSounds.BackGAudioSource.Play();
				GameSounds.BackGAudioSource.loop=true;
			}
			
		}
		else
		{
			
			if(GameSounds.BackGAudioSource.isPlaying)
				GameSounds.BackGAudioSource.Stop();
			
			
		}
	}
	public virtual void  ControllSelect ( int   no  ){
		if(PlayerPrefs.GetInt("SoundOn")==3)
		{
			GameSounds.ButtonAudioSource.Play();
			
		}
		
		C0.GetComponent<Image>().color=Color.gray;
		C1.GetComponent<Image>().color=Color.gray;
		C2.GetComponent<Image>().color=Color.gray;
		// A number other than 0, 1 or 2 leaves all three grey but is still saved.
		if(no==0)
		{
			C0.GetComponent<Image>().color=Color.white;
			
		}
		if(no==1)
		{
			
			C1.GetComponent<Image>().color=Color.white;
		}
		if(no==2)
		{
			
			C2.GetComponent<Image>().color=Color.white;
		}
		
		
		PlayerPrefs.SetInt("ControllSelect",no);
		// gameController may be left unassigned, so it is checked for null before switching.
		if(gameController!=null)
		gameController.SwitchButtonClick();
		
	}
	public virtual void  SettingClick (){
		if(PlayerPrefs.GetInt("SoundOn")==3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Setting.SetActive(true);
	}
	public virtual void  BackClick (){
		if(PlayerPrefs.GetInt("SoundOn")==3)
		{
			GameSounds.ButtonAudioSource.Play();
		}
		Setting.SetActive(false);
	}
}
