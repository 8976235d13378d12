/*
 * Applies the saved "JeepColour" choice to the galvanized material on Start, using the same four
 * colours as ColourSelectionManager for indices 0–3. A missing key reads as 0, so the first colour
 * is the default. Any other value leaves the material colour unchanged. The pref is read
 * separately in each check.
 */
using UnityEngine;

public class colourImplementation : MonoBehaviour {

	public GameObject Jeep;
	public Material jeepMatChange;
	public Material jeepMatChange1;
	public Material jeepMatChange2;
	public Material jeepMatChange3;
	public Material galvanized;
    // Use this for initialization
    void Start()
    {
        ColoursCheck();
    }

	public void ColoursCheck(){

		if(PlayerPrefs.GetInt("JeepColour")==0){
			galvanized.color=new Color(0.69019609f, 0.23529412f, 0.23529412f);
		}

		if(PlayerPrefs.GetInt("JeepColour")==1){
			galvanized.color=new Color(0.41176471f, 0.36470588f, 0.20392157f);
		}

		if(PlayerPrefs.GetInt("JeepColour")==2){
			galvanized.color=new Color(0.30196078f, 0.42352942f, 1f);
		}

		if(PlayerPrefs.GetInt("JeepColour")==3){
			galvanized.color=new Color(0.30196078f, 1, 0.972549f);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
