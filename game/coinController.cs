/*
 * Animates the level's coin reward counting up. At each interval, Update steps LevelCoinsText
 * toward gameController.LevelDetails.levelCoin, and CoinsText shows the saved total plus the
 * amount counted so far. Once the count matches, the counted coins are added to the saved
 * TotalCoins and the animation stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class coinController : MonoBehaviour {
	
	public Text CoinsText;
	public Text LevelCoinsText;
	private float Delay=0.055f;
	public GameController gameController;
	
	public float CurrentTime=0;
	public bool done=false;
	
	public virtual void  Start (){
		
		CoinsText.text=0.ToString();
		LevelCoinsText.text=0.ToString();
	}
	public virtual void  Update (){
		if(done==true)
		return;
		
		CurrentTime = CurrentTime+Time.deltaTime;
		
		
		if(CurrentTime > Delay*Time.timeScale){
			CurrentTime=0;
			// The label text is the running count, so it must always hold an integer.
			int CurrentCoins =int.Parse(LevelCoinsText.text);
			int maxCoins =gameController.LevelDetails.levelCoin;
			if(maxCoins-CurrentCoins!=0)
				SetLevelTextWithCounter( LevelCoinsText ,maxCoins,CurrentCoins );
			else
			{
				// Setting done before saving ensures the coins are added to TotalCoins only once.
				done=true;
				int TotalCoins=PlayerPrefs.GetInt("TotalCoins")+CurrentCoins;
				PlayerPrefs.SetInt("TotalCoins",TotalCoins);
			}
		}
		
	}
	public virtual void  SetLevelTextWithCounter (  Text label , int   valueMax , int   currentValue   ){
		Debug.Log ("loggggoogog");
		
		// The step shrinks as the gap closes: 1000 above 1000, 100 from 101 to 1000, 10 from 11 to
		// 100, and 1 at 10 or less. With 250 left, it adds 100 twice, 10 four times and then 1 ten
		// times. The counter sound plays only on steps of 10 and 1.
		int leftCoins=valueMax-currentValue;
		if(leftCoins>1000)
			currentValue=currentValue+1000;
		if(leftCoins>100 && leftCoins<=1000)
			currentValue=currentValue+100;
		if(leftCoins>10 && leftCoins<=100 )
		{currentValue=currentValue+10;
		if(PlayerPrefs.GetInt("SoundOn")==3)
			gameController.GameSounds.CoinsCounterAudioSource.Play();
		}
		if(leftCoins<=10)
		{if(PlayerPrefs.GetInt("SoundOn")==3)
			gameController.GameSounds.CoinsCounterAudioSource.Play();
			currentValue=currentValue+1;
		}
		// CoinsText previews the new total without saving it. Saving happens once, in Update.
		int TotalCoins=currentValue+PlayerPrefs.GetInt("TotalCoins");
		CoinsText.text=(TotalCoins).ToString();
		
		label.text = currentValue.ToString();
		
	}
}
