using UnityEngine;

public class Sounds : MonoBehaviour {
	public SoundController GameSounds;
	

	public virtual void  Start (){
		// Forces SoundOn to 3 on start, so the check below always passes.
		PlayerPrefs.SetInt("SoundOn",3);
		if(PlayerPrefs.GetInt("SoundOn")==3)
		{
			
			GameSounds.BackGAudioSource.Play();
			GameSounds.BackGAudioSource.loop=true;
			
			
		}
	}
}
