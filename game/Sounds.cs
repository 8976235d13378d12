using UnityEngine;

public class Sounds : MonoBehaviour {
	public SoundController GameSounds;
	

	public virtual void  Start (){
		// An unsaved SoundOn starts as 3 (on); a saved choice is kept.
		if(PlayerPrefs.GetInt("SoundOn")==0)
			PlayerPrefs.SetInt("SoundOn",3);
		if(PlayerPrefs.GetInt("SoundOn")==3)
		{
			
			GameSounds.BackGAudioSource.Play();
			GameSounds.BackGAudioSource.loop=true;
			
			
		}
	}
}
