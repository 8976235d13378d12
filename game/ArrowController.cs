/*
 * Turns this object each frame so it faces a target on the horizontal plane. The target can be set
 * in the inspector or through SetTarget.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowController : MonoBehaviour
{
	public Transform Target;
	public GameController gameController;
	[HideInInspector]
	public GameObject[] stationArr;
	public int stationNo;
	/// <summary>
	/// Awake sets this, so the most recently woken instance is the one other code reaches.
	/// </summary>
	public static ArrowController Instance;

	public ArrowController()
	{
	}

	public virtual void Awake()
	{
		Instance = this;
	}

	public virtual void SetTarget(Transform target)
	{
		Target = target;
	}

	public virtual void Start()
	{
		// This schedules InitValues one second of scaled game time later. InitValues currently has
		// an empty body.
		Invoke("InitValues", 1f);
	}

	public virtual void InitValues()
	{
	}

	public virtual void ResetArrow()
	{
	}

	public virtual void Update()
	{
		if (Target != null)
		{
			// The object keeps its own height, so it only yaws toward the target and never tilts
			// up or down.
			Vector3 position = Target.position;
			transform.LookAt(new Vector3(position.x, transform.position.y, position.z));
		}
	}

	public virtual void Main()
	{
	}
}
