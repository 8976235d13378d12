using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Parking progress overlay: a stop shows it and sets parkingPoint; after the progress it parks the
/// bus at that stop, raises OnParkingEnd once and hides itself.
/// </summary>
public class LoadingParking : MonoBehaviour {

	public GameObject parkingPoint;
	public UnityEvent OnParkingEnd;

	void OnEnable() {
		// The progress runs for 2 seconds of scaled time.
		Invoke("ParkingDone", 2f);
	}

	void ParkingDone() {
		parkingPoint.SendMessage("ParkedVehicle");
		OnParkingEnd.Invoke();
		// Each stop adds its own listener, so they are dropped once raised and the next stop's
		// parking runs only its own.
		OnParkingEnd.RemoveAllListeners();
		gameObject.SetActive(false);
	}
}
