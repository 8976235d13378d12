/*
 * Runs passenger pickup at a stop, and the guidance arrow points here from Start. When the
 * player's collider enters the trigger, it disables the trigger, shows LoadingParking aimed at
 * this stop and registers a callback for the end of parking. That callback starts boarding, and
 * nine seconds later BackToGame restores driving and points the arrow at the drop stop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PickStopController : MonoBehaviour
{
    public LoadingParking loadingParking;
    public GameObject MainCamera;
    public GameObject ParkCamera;
    public GameObject doorBus;
	public GameObject GameUI;
    public GameObject VehiclePosition;
    public Button busDoorsBtn;
    private GameObject playerVehicle;
    private GameObject rider;
    private bool areDoorsOpen;

    // Start is called before the first frame update
    void Start()
    {
        doorBus.SetActive(false);
        ParkCamera.SetActive(false);
        playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
		rider = GameObject.FindGameObjectWithTag("Rider");
		ArrowController.Instance.SetTarget(transform);
    }

    // Update is called once per frame
    void Update()
    {
        // Retried every frame because the vehicle may not exist yet when Start runs.
        if(playerVehicle == null)
        {
            playerVehicle = GameObject.FindGameObjectWithTag("PlayerCar");
        }
    }

    public void ParkedVehicle()
    {
        GameUI.SetActive(false);
        GetComponent<BoxCollider>().enabled = false;
        ParkCamera.SetActive(true);
		rider.gameObject.GetComponent<Animator>().enabled = false;
        // Kinematic keeps physics from moving the bus while it is snapped into place.
        playerVehicle.GetComponent<Rigidbody>().isKinematic = true;
		playerVehicle.transform.position = VehiclePosition.transform.position;
        playerVehicle.transform.rotation = VehiclePosition.transform.rotation;
    }

    void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.CompareTag("PlayerColider"))
        {   
            // Collider is disabled on entry, so re-entering before parking adds no second listener.
            GetComponent<BoxCollider>().enabled = false;
            loadingParking.gameObject.SetActive(true);
            loadingParking.parkingPoint = gameObject;
            Debug.Log("playercolider");
            loadingParking.OnParkingEnd.AddListener(() => { AssignListenerToDoorsBtn(); });
        }
        else
            Debug.Log("othercolider");
    }

    public void AssignListenerToDoorsBtn()
    {
        PassengersController.Instance.EnablePassengerAgents(true);
        PassengersController.Instance.DoBoardOnBus();
        Debug.Log("on board called");
        // Control returns 9 s after boarding starts, whether or not every passenger is seated.
        // BackToGame is invoked by name.
        Invoke("BackToGame", 9.0f);
    }

    public void BackToGame()
    {
        Debug.Log("BackToGame scalled");
        GameUI.SetActive(true);
        ParkCamera.SetActive(false);
        playerVehicle.GetComponent<Rigidbody>().isKinematic = false;
   		rider.gameObject.GetComponent<Animator>().enabled = true;
        // Assumes a DropStopController exists in the scene. FindObjectOfType returns null
        // otherwise, and this line throws.
        ArrowController.Instance.SetTarget(FindObjectOfType<DropStopController>().transform);
    }
    void MakeInteractableDoorsBtn()
    {
        busDoorsBtn.interactable = true;
    }
}
