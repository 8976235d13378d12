/*
 * Tracks whether one purchasable item is owned, stored as PlayerPrefs key prefix+id = 1. Purchased
 * deducts the price from TotalCoins and unlocks the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockController : MonoBehaviour {

	public int price;
	public Text priceText;
	int totalCoins;
	public GameObject lockImage;
	public bool isLock;

	public string prefix;
	public int id;

	void OnEnable(){
		totalCoins = PlayerPrefs.GetInt("TotalCoins");

		// Any item priced zero or below is saved as owned, so it always shows unlocked.
		if(price <=0)
			PlayerPrefs.SetInt(prefix+id,1);

		priceText.text = price.ToString();

		int isLocked = PlayerPrefs.GetInt(prefix+id);

		// A stored 0 also covers items never saved, so unbought items start locked.
		if(isLocked==0){ //not purchased
			Unlock(true);
		}else{
			Unlock(false);
		}
	}

	public void Purchased(){
		totalCoins = PlayerPrefs.GetInt("TotalCoins");
		totalCoins = totalCoins - price;
		// Clamps at 0, so the stored total never goes negative, e.g. 300 coins minus a 500 price
		// stores 0.
		if(totalCoins<=0)
			totalCoins = 0;

		PlayerPrefs.SetInt("TotalCoins",totalCoins) ;

		Debug.Log("prefix "+prefix+" id "+id);

		PlayerPrefs.SetInt(prefix+id,1);
		Unlock(false);

	}

	void Unlock(bool u){
		isLock = u;
		lockImage.SetActive(u);
	}
}
