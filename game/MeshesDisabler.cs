/*
 * Switches the MeshRenderers under every NavMesh-tagged child on or off whenever enableMeshes
 * changes. ExecuteInEditMode lets the Inspector toggle work outside Play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MeshesDisabler : MonoBehaviour
{
	public bool enableMeshes = false;
	private GameObject[] navMeshes;
	private bool prevState;
	// Start is called before the first frame update
	void Start()
	{
		// The starting value is recorded but not applied, so renderers keep their scene state
		// until the flag is flipped.
		prevState = enableMeshes;
	}

	// Update is called once per frame
	void Update()
	{
		if(IsStateChanged())
		{
			if(navMeshes == null || navMeshes.Length == 0)
			{
				navMeshes = CustomUtilities.FindGameObjectsInChildrenWithTag(gameObject, "NavMesh");
			}
			Debug.Log("Navmeshes len:" + navMeshes.Length);
			foreach(GameObject navMesh in navMeshes)
			{
				MeshRenderer[] renderers = navMesh.GetComponentsInChildren<MeshRenderer>();
				foreach(MeshRenderer renderer in renderers)
				{
					renderer.enabled = enableMeshes;
				}
			}

			prevState = enableMeshes;
		}
	}

	bool IsStateChanged()
	{
		if(enableMeshes != prevState)
		{
			return true;
		}
		return false;
	}
}
