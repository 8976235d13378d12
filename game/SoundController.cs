/*
 * Creates one AudioSource on this object, through GameConstants.CreateAudioSource, for each clip
 * assigned in the inspector. Other scripts play them through the public source fields.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	
	[HideInInspector]
	public AudioSource ButtonAudioSource;
	public AudioClip ButtonAudioClip;
	[HideInInspector]
	public AudioSource BackGAudioSource;
	public AudioClip BackGAudioClip;
	
	[HideInInspector]
	public AudioSource RingCollectAudioSource;
	public AudioClip RingCollectAudioClip;
	[HideInInspector]
	public AudioSource CoinsCounterAudioSource;
	
	public AudioClip CoinsCounterAudioClip;
	[HideInInspector]
	public AudioSource HornAudioSource;
	public AudioClip HornAudioClip;
	
	
	/// <summary>
	/// Awake runs before Start, so the sources exist by the time other scripts' Start methods play
	/// them.
	/// </summary>
	public virtual void  Awake (){
		Debug.Log("sound controller Awake");
		// An unassigned clip leaves its matching source field null.
		if(ButtonAudioClip!=null)
			ButtonAudioSource = GameConstants.CreateAudioSource(ButtonAudioClip,this.gameObject);
		if(BackGAudioClip!=null)
			BackGAudioSource = GameConstants.CreateAudioSource(BackGAudioClip,this.gameObject );
		if(RingCollectAudioClip!=null)
			RingCollectAudioSource = GameConstants.CreateAudioSource(RingCollectAudioClip,this.gameObject );
		if(CoinsCounterAudioClip!=null)
			CoinsCounterAudioSource = GameConstants.CreateAudioSource(CoinsCounterAudioClip,this.gameObject );
		if(HornAudioClip!=null)
			HornAudioSource = GameConstants.CreateAudioSource(HornAudioClip,this.gameObject );
	}

	/// <summary>
	/// Plays the click only when the saved SoundOn value is 3.
	/// </summary>
	public virtual void  ButtonClickSound (){
		if(PlayerPrefs.GetInt("SoundOn")==3)
		ButtonAudioSource.Play();
	}
}
