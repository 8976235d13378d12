/*
 * Main-menu screen controller. It switches between the main menu, vehicle, bus and environment
 * panels and cameras, and mirrors TotalCoins into three labels every frame. Content handlers store
 * the clicked item in SelectedObj and its list in SelectedObjContent, then open PurchaseDialogue
 * or InsufficentDialogue. YES, NO and OK act on those stored objects and close the dialogues.
 * Vehicle selection places only the saved car at a fixed spot, and going back restores every car's
 * stored pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionMenu : MonoBehaviour {
    public Text totalCoinsMainMenu;
    public Text totalCoinsEnvoimentSelection;
    public Text totalCoinsVehicleSelection;

    public GameObject PurchaseDialogue;
    public GameObject InsufficentDialogue;
    /// <summary>
    /// Needs a LockController; written by content handlers such as ColorContentHandler just before
    /// a dialogue opens.
    /// </summary>
    [HideInInspector]
    public GameObject SelectedObj;
    [HideInInspector]
    public GameObject SelectedObjContent;

    public LoadingSpin LoadingScript;
    public ColourSelectionManager gamePlayColor;
    public GameObject BlackOut;
    public GameObject MainMenu;
    public GameObject VehicleSelection;
    public GameObject BusSelection;
    public GameObject EnvSelection;
    public MainMenuGarage mmGarage;
    public Transform vehicleSelTransforn;
    public GameObject VehicleSelCamera,MMCamera;
    public bool isVehicleSelection;
    [HideInInspector]
    public int tCoins;

    void Update() {
        ResetCoins();
    }

    /// <summary>
    /// Each time the menu is enabled, time scale returns to 1 and the menu starts on the main panel
    /// with both dialogues closed.
    /// </summary>
    void OnEnable() {
        Time.timeScale = 1;
        isVehicleSelection = false;
        BlackOut.SetActive(true);

        MainMenu.SetActive(true);
        VehicleSelection.SetActive(false);
        BusSelection.SetActive(false);
        EnvSelection.SetActive(false);
        VehicleSelCamera.SetActive (false);
        MMCamera.SetActive (true);

        ResetDialogues();
        ResetCoins();
    }

    void ResetCoins() {
        tCoins = PlayerPrefs.GetInt("TotalCoins");
        totalCoinsMainMenu.text = tCoins.ToString();
        totalCoinsVehicleSelection.text = tCoins.ToString();
        totalCoinsEnvoimentSelection.text = tCoins.ToString();
    }

    /// <summary>
    /// Order matters: Purchased deducts coins and saves ownership before the content handler
    /// refreshes. The handler then gets both refresh calls in turn.
    /// </summary>
    public void YES() {
        if (SelectedObj) {
            SelectedObj.GetComponent<LockController>().Purchased();
        }

        if (SelectedObjContent) {
            SelectedObjContent.GetComponent<ContentHandler>().RefreshAfterPurchase(SelectedObj);
            SelectedObjContent.GetComponent<ContentHandler>().RefreshIgnorePurchase();
        }

        ResetValues();
    }

    public void ResetValues() {
        ResetCoins();
        ResetDialogues();
    }

    /// <summary>
    /// Declining only rebuilds the list from saved state, putting back the previous selection.
    /// </summary>
    public void NO() {
        if (SelectedObjContent)
            SelectedObjContent.GetComponent<ContentHandler>().RefreshIgnorePurchase();

        ResetDialogues();
    }

    public void OK() {
        if (SelectedObjContent)
            SelectedObjContent.GetComponent<ContentHandler>().RefreshIgnorePurchase();

        ResetDialogues();
    }

    /// <summary>
    /// Closes only panels that are open, so calling it repeatedly does nothing more.
    /// </summary>
    void ResetDialogues() {
        if (PurchaseDialogue.activeSelf)
            PurchaseDialogue.SetActive(false);

        if (InsufficentDialogue.activeSelf)
            InsufficentDialogue.SetActive(false);
    }

    /// <summary>
    /// If a list was selected earlier, it is rebuilt for the current car when this screen opens.
    /// </summary>
    public void NextClickVSelectGarage() {
        BlackOut.SetActive(true);
        EnvSelection.SetActive(false);
        VehicleSelection.SetActive(true);
        MainMenu.SetActive(false);
        MMCamera.SetActive (false);
        isVehicleSelection = true;
        if (SelectedObjContent)
            SelectedObjContent.GetComponent<ContentHandler>().InitContent();
        VehicleSelCamera.SetActive (true);

        int num = PlayerPrefs.GetInt("SelectedVehicleNum");

        // Only the car at index "SelectedVehicleNum" stays active; it is moved to
        // vehicleSelTransforn with y = 1, and all others are hidden.
        for (int i = 0; i < mmGarage.CarArr.Length; i++) {
            if (i == num) {
                mmGarage.CarArr[i].SetActive(true);
                mmGarage.CarArr[i].GetComponent<VehicleController>().y = 1;
                mmGarage.CarArr[i].transform.position = vehicleSelTransforn.position;
            }
            else {
                mmGarage.CarArr[i].SetActive(false);
            }
        }

    }

    public void NextClickESelect() {
        BlackOut.SetActive(true);
        EnvSelection.SetActive(true);
        VehicleSelection.SetActive(false);
        MainMenu.SetActive(false);
        VehicleSelCamera.SetActive (false);
        isVehicleSelection = false;

    }

    public void Play() {
        Debug.Log("Env selected Vehicle " + PlayerPrefs.GetInt("SelectedVehicleNum"));
        BlackOut.SetActive(true);
        BusSelection.SetActive(true);
        MainMenu.SetActive(false);
    }

    /// <summary>
    /// Unlike NextClickVSelectGarage, this leaves the cars and MMCamera as they are.
    /// </summary>
    public void BackClickETV() {
        BlackOut.SetActive(true);
        EnvSelection.SetActive(false);
        VehicleSelection.SetActive(true);
        MainMenu.SetActive(false);
        VehicleSelCamera.SetActive (true);
        isVehicleSelection = true;
    }

    public void BackClickVTM() {
        BlackOut.SetActive(true);
        EnvSelection.SetActive(false);
        VehicleSelection.SetActive(false);
        MainMenu.SetActive(true);
        VehicleSelCamera.SetActive (false);
        MMCamera.SetActive (true);
        isVehicleSelection = false;

        ResetCarForMM();
    }

    /// <summary>
    /// Undoes NextClickVSelectGarage for every car: each is reactivated, given its stored
    /// CarPosition and CarRotation, and set to y = 0.
    /// </summary>
    void ResetCarForMM() {
        for (int i = 0; i < mmGarage.CarArr.Length; i++) {
            mmGarage.CarArr[i].SetActive(true);
            mmGarage.CarArr[i].transform.position = mmGarage.CarArr[i].GetComponent<VehicleController>().CarPosition;
            mmGarage.CarArr[i].transform.eulerAngles = mmGarage.CarArr[i].GetComponent<VehicleController>().CarRotation;
            mmGarage.CarArr[i].GetComponent<VehicleController>().y = 0;
        }
    }

    public void UnlockAllCars() {
        // Only writes the flag.
        PlayerPrefs.SetInt("UnlockAll", 1);
    }

    public void WatchVideoAd() {

    }


    public void backClick() {
        BlackOut.SetActive(true);
        BusSelection.SetActive(false);
        MainMenu.SetActive(true);


    }

    /// <summary>
    /// Hands off to LoadingSpin.GamePlayLoading; no panel is switched here.
    /// </summary>
    public void nextClick() {
        BlackOut.SetActive(true);
        LoadingScript.GamePlayLoading();
        Debug.Log(" level selection is enabled.");
    }

    public void openUrl(string url)
    {
        Application.OpenURL(url);
    }
}
