/*
 * Walks one passenger with a NavMeshAgent to the target set by ResetDestination and raises
 * OnReachedDestination once it is close enough. Arrival disables the agent, and from then on
 * Update turns the passenger toward the target's rotation. While walking, the Speed animator
 * parameter follows the agent's velocity.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
public class PassengerMove : MonoBehaviour
{
	public float closeEnough = 0.5f;
	public UnityEvent OnReachedDestination;
	private NavMeshAgent agent;
	private Animator agentAnim;
	private bool reached = false;
	private bool walking = false;
	private Transform destination;
	private GameObject playerBus;
	private bool temp = false;
    
	void Awake()
	{
		agent = GetComponent<NavMeshAgent>();
		agentAnim = GetComponent<Animator>();
		// The arrival radius includes the agent's stopping distance: 0.5 plus a stoppingDistance
		// of 0.3 gives 0.8.
		closeEnough += agent.stoppingDistance;
		reached = false;
	}

	void Update()
	{
		if(playerBus == null)
		{
			playerBus = GameObject.FindGameObjectWithTag("PlayerCar");
		}

		if(!reached && walking)
		{
			if(IsReachedOnDestination())
			{
				OnReachedDestination.Invoke();
                
				Debug.Log("remaining: " + agent.remainingDistance + "stoping: " + agent.stoppingDistance);
				// Disabling the agent ends navigation. ResetDestination calls SetDestination,
				// which needs the agent enabled again, and PassengersController enables agents
				// before each boarding or drop.
				agent.enabled = false;
				Debug.Log("Destnation came.");
				reached = true;
				walking = false;
				Debug.Log(" reached at destination ");
			}
			Debug.Log("Updating animator");
			agentAnim.SetFloat("Speed", agent.velocity.magnitude);
		}

		if(!walking && reached && agent.transform.rotation != destination.transform.rotation)
		{
			// Each frame closes 20% of the remaining angle: 90° becomes 72°, then 57.6°.
			agent.transform.rotation = Quaternion.Slerp(agent.transform.rotation, destination.transform.rotation, 0.2f);
		}
	}

	public void ResetDestination(Transform dest)
	{
		destination = dest;
		agent.SetDestination(dest.position);
		walking = true;
		reached = false;
	}

	bool IsReachedOnDestination()
	{
		float _distance = Vector3.Distance(agent.transform.position, destination.position);
		if(_distance <= closeEnough)
		{
			return true;
		}
		return false;
	}

    
	void OnReachingSeat()
	{
		agent.transform.SetParent(playerBus.transform);
		agentAnim.SetBool("ReachedDestination", true);
	}
}
