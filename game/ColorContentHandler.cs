/*
 * Runs the colour picker for the selected vehicle, with state kept in PlayerPrefs under "CarColor"
 * plus the vehicle number. InitContent turns on the saved colour's toggle and scrolls the row to
 * it. ColorSelect either applies an owned colour or opens SelectionMenu's purchase or
 * insufficient-coins dialogue. If the player buys, SelectionMenu calls RefreshAfterPurchase, which
 * saves and applies the bought colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorContentHandler : ContentHandler {

	public RectTransform T;
    public SelectionMenu sMenu;

    void Start() {
        StartColor();
    }

    public void StartColor() {
        InitContent();
    }

    public override void InitContent() {
        T = GetComponent<RectTransform>();
        int carNum = PlayerPrefs.GetInt("SelectedVehicleNum");
        int ColorNum = PlayerPrefs.GetInt("CarColor" + carNum);

        // The saved index picks the child toggle, so children must be ordered by colour index; a
        // missing key reads as 0.
        if (!transform.GetChild(ColorNum).GetComponent<Toggle>().isOn) {
            transform.GetChild(ColorNum).GetComponent<Toggle>().isOn = true;
        }
        // Centres the row on the chosen swatch, 200 units per swatch: index 0 gives x = 300, index
        // 3 gives x = -300.
        T.anchoredPosition = new Vector2((ColorNum - 1.5f) * -200, T.anchoredPosition.y);
    }

    public void ColorSelect(int cnum) {
        ColorLockController(transform.GetChild(cnum).gameObject, cnum);
    }

    void ColorLockController(GameObject obj, int cNum) {

        // Remembered so SelectionMenu.YES can buy this swatch and refresh this content afterwards.
        sMenu.SelectedObj = obj;
        sMenu.SelectedObjContent = obj.transform.parent.gameObject;

        int tCoins = PlayerPrefs.GetInt("TotalCoins");
        if (obj.GetComponent<LockController>().isLock) {
            if (tCoins >= obj.GetComponent<LockController>().price) {
                sMenu.PurchaseDialogue.SetActive(true);
            }
            else {
                sMenu.InsufficentDialogue.SetActive(true);
            }
        }
        else {
            RefreshColors(cNum);
        }
    }

    public void RefreshColors(int cNum) {
        int carNum = PlayerPrefs.GetInt("SelectedVehicleNum");
        // Index 0 is the vehicle's own default colour. Each call compares its index with cNum, so
        // only the matching one changes the material and the saved colour.
        AssignColor(cNum, sMenu.mmGarage.CarArr[carNum].GetComponent<VehicleController>().DefaultCarColor, 0);
        AssignColor(cNum, Color.green, 1);
        AssignColor(cNum, Color.blue, 2);
        AssignColor(cNum, Color.white, 3);
        AssignColor(cNum, Color.red, 4);
        AssignColor(cNum, Color.yellow, 5);
        AssignColor(cNum, Color.cyan, 6);
        AssignColor(cNum, Color.magenta, 7);
        AssignColor(cNum, Color.grey, 8);
        AssignColor(cNum, Color.black, 9);
    }

    void AssignColor(int selectedColorNum, Color color, int colorIndex) {
        int carNum = PlayerPrefs.GetInt("SelectedVehicleNum");
        if (selectedColorNum == colorIndex) {
            sMenu.mmGarage.CarArr[carNum].GetComponent<VehicleController>().CarMaterial.color = color;
            PlayerPrefs.SetInt("CarColor" + carNum, colorIndex);
        }
    }

    public override void RefreshIgnorePurchase() {
        InitContent();
    }

    public override void RefreshAfterPurchase(GameObject o) {
        int carNum = PlayerPrefs.GetInt("SelectedVehicleNum");
        // The swatch's LockController id becomes the saved colour index, so ids must match child
        // order.
        PlayerPrefs.SetInt("CarColor" + carNum, o.GetComponent<LockController>().id);
        InitContent();
        RefreshColors(PlayerPrefs.GetInt("CarColor" + carNum));
    }
}
