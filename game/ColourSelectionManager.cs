/*
 * Handles a colour picker based on buttons. Indices 0–3 set one of four fixed colours on the
 * galvanized material and save the choice as "JeepColour". ChangeVehicle stores the chosen index,
 * then either applies the colour or opens the buy dialogue or the no-coins dialogue. YesClicked
 * buys and applies the stored index. The coin label is rewritten from PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColourSelectionManager : MonoBehaviour {
	public GameObject Jeep;
	public Material jeepMatChange;
	public Material jeepMatChange1;
	public Material jeepMatChange2;
	public Material jeepMatChange3;

	/// <summary>
	/// Set by ChangeVehicle and read later by Purchase and YesClicked, so a dialogue always acts on
	/// the last button clicked.
	/// </summary>
	private int ColorNum;

	public GameObject DiaLog, NoAd;
	public GameObject[] ColorButtons;

	public static bool isColorChange;

	private Material[] mat;
	public Material galvanized;

	public Text totalCoinsVehicleSelection;
	public int tCoins;

	void OnEnable(){
		ResetCoins ();
	}

	public void ResetCoins(){
		tCoins=PlayerPrefs.GetInt("TotalCoins");
		totalCoinsVehicleSelection.text=tCoins.ToString();
		Debug.Log("total coins are "+tCoins);
	}
	
	void Start(){
	}

	public void ColourCheck(){
		for(int i=0; i<ColorButtons.Length; i++){
			// A "ButtonLock" value of 0, which is also the default for a missing key, shows the
			// button's first child. YesClicked stores -1, which hides it.
			if(PlayerPrefs.GetInt("ButtonLock"+i)==0){
				ColorButtons[i].transform.GetChild(0).gameObject.SetActive(true);
				Debug.Log("ButtonLock"+i);
			}else{
				ColorButtons[i].transform.GetChild(0).gameObject.SetActive(false);
				
			}
		}
	}

	/// <summary>
	/// Reads the coin total every frame, so purchases made elsewhere show up without an explicit
	/// refresh.
	/// </summary>
	public void Update(){
		tCoins=PlayerPrefs.GetInt("TotalCoins");
		totalCoinsVehicleSelection.text=tCoins.ToString();
	}
	public void YesClicked(){
		// Purchased runs first: it takes the price from TotalCoins and marks the LockController as
		// owned before the colour is applied.
		ColorButtons[ColorNum].GetComponent<LockController>().Purchased();
	
		ColourAssignment(ColorNum);

		ColorButtons[ColorNum].transform.GetChild(0).gameObject.SetActive(false);
		DiaLog.SetActive(false);
		PlayerPrefs.SetInt("ButtonLock"+ColorNum,-1);
	}

	public void NoClicked(){
		DiaLog.SetActive(false);
	}

	public void ChangeVehicle(int num){
		ColorNum = num;
		if(ColorButtons[ColorNum].GetComponent<LockController>().isLock)
			Purchase();
		else{
			ColourAssignment(num);
		}
	}

	public void Purchase(){
		if(PlayerPrefs.GetInt("TotalCoins") >= ColorButtons[ColorNum].GetComponent<LockController>().price){
			DiaLog.SetActive(true);
		}
		else{
			NoAd.SetActive(true);
		}
	}

	public void OkClicked(){
		NoAd.SetActive(false);
		Debug.Log("Okkkkkkkkk");
	}

	private void ColourAssignment(int Cnum){
		Debug.Log("Color Vehicle");

		// Only indices 0–3 are handled; any other index leaves the material colour and
		// "JeepColour" unchanged.
		if(Cnum==0){
			galvanized.color=new Color(0.69019609f, 0.23529412f, 0.23529412f);
            PlayerPrefs.SetInt("JeepColour", 0);
		}

		if(Cnum==1){
			galvanized.color=new Color(0.41176471f, 0.36470588f, 0.20392157f);
            PlayerPrefs.SetInt("JeepColour", 1);
		}

		if(Cnum==2){
			galvanized.color=new Color(0.30196078f, 0.42352942f, 1f);
            PlayerPrefs.SetInt("JeepColour", 2);
		}

		if(Cnum==3){
			galvanized.color=new Color(0.30196078f, 1, 0.972549f);
            PlayerPrefs.SetInt("JeepColour", 3);
        }
    }
}
