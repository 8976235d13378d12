/*
 * Tracks ring pickups for a level. When the Player collider enters an object tagged Ring or
 * FinalRing, the ring sound plays, the ring is retagged and hidden, and the arrow moves to the
 * next active ring. The final ring also starts fireworks and freezes the vehicle half a second
 * later. Counts and HUD text live in levelDetails: ResetText is called before the count is
 * compared, and once currentTargetCount reaches totalTargetCount, GameComplete runs after three
 * seconds.
 */
using UnityEngine;


public class RingCollisions : MonoBehaviour {
	
	public LevelInfo levelDetails;
	
	
	public GameObject ArrowController;
	
	[HideInInspector]
	public ArrowController arrowHandler;
	public GameController controller;
	public ControllerScript CarController;
	public ParticleSystem FireWorks;
	[HideInInspector]
	public int arrowPointer=0;
	
	
	
	
	public virtual void  Start (){
		ParticleSystem.EmissionModule em = FireWorks.emission;
		// Emission stays off until the final ring is entered.
		em.enabled=false;
		arrowHandler = ArrowController.GetComponent<ArrowController>();
		
		// Every entry in RingsArr counts as a target, including the final ring.
		levelDetails.totalTargetCount = levelDetails.RingsArr.Length;
		// Both numbers are zero-padded, so 0 of 5 shows as 00/05. With more than nine rings the
		// padding is dropped, so 0 of 12 shows as 0/12.
		levelDetails.targetText.text = "0"+levelDetails.currentTargetCount +"/"+"0"+levelDetails.totalTargetCount;
		if(levelDetails.totalTargetCount>9)
			levelDetails.targetText.text = string.Empty+levelDetails.currentTargetCount +"/"+string.Empty+levelDetails.totalTargetCount;
		CheckArrowPointer();
	}
	public virtual void  OnTriggerEnter ( Collider other  ){
		// Only the bus's Player collider sets off the final ring's fireworks and brakes.
		if(gameObject.CompareTag("FinalRing") && other.gameObject.CompareTag("Player"))
		{
			Invoke("CarBrakesHandler",0.5f);
			ParticleSystem.EmissionModule em = FireWorks.emission;
			em.enabled=true;
		}
		
		if(other.gameObject.CompareTag("Player"))
		{
			if(gameObject.CompareTag("Ring") || gameObject.CompareTag("FinalRing") )
			{
				
				controller.GameSounds.RingCollectAudioSource.Play();
				// Retagging to Collect before CollisionSettings means a second trigger from the
				// same ring no longer matches Ring or FinalRing, so it cannot count twice.
				gameObject.tag="Collect";
				
				CollisionSettings(gameObject);
			}
		}
	}
	
	
	public virtual void  CarBrakesHandler (){
		// A kinematic rigidbody is no longer moved by physics, which halts the vehicle.
		CarController.newVehicle.GetComponent<Rigidbody>().isKinematic = true;
	}
	public virtual void  CollisionSettings ( GameObject go  ){
		
		Debug.Log ("adfadfad"+gameObject.name);
		
		levelDetails.ResetText();
		go.SetActive(false);
		// The last array entry is switched on only when the count reaches RingsArr.Length-1, which
		// is 4 with 5 rings. That makes it the ring reached last.
		if(levelDetails.currentTargetCount == levelDetails.RingsArr.Length-1)
		{
			Debug.Log (" levelDetails.RingsArr.Length "+levelDetails.RingsArr.Length);
			levelDetails.RingsArr[levelDetails.RingsArr.Length-1].SetActive(true);
			
		}
		Debug.Log ("levelDetails.currentTargetCount "+levelDetails.currentTargetCount+" levelDetails.totalTargetCount "+levelDetails.totalTargetCount+" levelDetails.RingsArr.Length "+levelDetails.RingsArr.Length);
		
	
		
		if(levelDetails.currentTargetCount>=levelDetails.totalTargetCount)
		{
			Invoke("GameComplete",3);
		}
		else
		{
			CheckArrowPointer();
			
		}
	}
	/// <summary>
	/// Points the arrow at the first active ring in array order. Each inactive ring it passes sets
	/// the target to the last entry, so if none is active the arrow points at the last ring. An
	/// empty array leaves the target unchanged.
	/// </summary>
	public virtual void  CheckArrowPointer (){
		for(int i=0;i<levelDetails.RingsArr.Length;i++)
		{
			if(levelDetails.RingsArr[i].activeSelf)
			{
				arrowPointer=i;
				arrowHandler.Target = levelDetails.RingsArr[arrowPointer].transform;
				
				break ;
			}
			else
			{
				arrowPointer=levelDetails.RingsArr.Length-1;
				arrowHandler.Target = levelDetails.RingsArr[arrowPointer].transform;
			}
		}
		
	}
	/// <summary>
	/// Hides the arrow and passes completion to the game controller reached through arrowHandler.
	/// </summary>
	public virtual void  GameComplete (){
		ArrowController.SetActive(false);
		arrowHandler.gameController.GameCompleted();
		Debug.Log ("game completed");
	}
}
