/*
 * A trigger that, when the "bicycle" enters it, activates each listed aircraft and starts whatever
 * Animation, child AudioSource and SWS.splineMove that aircraft has, then deactivates itself.
 */
using UnityEngine;

public class DetectionByCheCkpoints : MonoBehaviour {

	public GameObject[] aircrafts;
	void Start () {
	
	}

	void OnTriggerEnter(Collider collide)
	{
		if (collide.tag == "bicycle") {
			foreach (GameObject aircraft in aircrafts) {
			
				if (!(aircraft.gameObject.activeSelf)) {
					aircraft.gameObject.SetActive (true);
				}


				if (aircraft.transform.GetComponent <Animation>()) {
					aircraft.transform.GetComponent <Animation> ().Play ();
				}

				if (aircraft.transform.GetComponentInChildren <AudioSource> ()) {
					aircraft.transform.GetComponentInChildren <AudioSource> ().enabled = true;
				}
			
				if (aircraft.transform.GetComponent <SWS.splineMove> ()) {
					aircraft.transform.GetComponent <SWS.splineMove> ().enabled = true;
				}
				// Deactivating inside the loop does not stop the foreach over the remaining
				// aircraft, and it keeps the trigger from firing again.
				transform.gameObject.SetActive (false);
			}
		}
	}
}
