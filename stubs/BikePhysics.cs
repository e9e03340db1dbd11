// Stand-in for the bike-physics package (bicycle_code, controlHub, mobileControls): no physics runs. A
// crash and a reset do what the game's scripts expect of them: a crash shows the ragdoll, hides the rider
// and opens the continue panel; a reset puts the bike back at its savepoint.
using UnityEngine;

public class bicycle_code : MonoBehaviour
{
	public Transform savepoint;
	public bool ragdollcalled;
	public GameObject RagdolPrefab;

	public void CrashedScenerio ()
	{
		ragdollcalled = true;
		RagdolPrefab.SetActive (true);
		GameObject.Find ("bicycle_body").transform.GetChild (0).gameObject.SetActive (false);
		if (!savepoint)
		{
			savepoint = GetComponent<CollisionDetection> ().savePoint;
		}
		GetComponent<CollisionDetection> ().AdsPanelOpen ();
	}

	public void ResetScenerio ()
	{
		transform.position = savepoint.position;
		ragdollcalled = false;
	}
}

public class controlHub : MonoBehaviour
{
	public bool restartBike;
}

public class mobileControls : MonoBehaviour
{
	public bool isTilt;
}
