/*
 * Pushes an object named "bicycle", matched by name rather than tag, upward by thrust when it
 * collides with this object.
 */
using UnityEngine;

public class ForceApplied : MonoBehaviour {
	public float thrust;
	public Rigidbody rb;

	void Start()
	{
		rb = GetComponent<Rigidbody> ();
	}
	void OnCollisionEnter(Collision col)
	{

		Debug.Log("Collision!");
		if (col.gameObject.name == "bicycle") 
		{
			col.gameObject.GetComponent <Rigidbody>().AddForce (0, thrust, 0);
		}

	}
}
