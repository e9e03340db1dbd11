/*
 * Crashes the bicycle when this object hits anything tagged "bicycle", and marks the level
 * complete so that no other outcome fires; onAnimEnd destroys the object itself.
 */
using UnityEngine;

public class DestroyItself : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		Debug.Log (collision.gameObject.tag);
			if (collision.gameObject.tag=="bicycle")
			{
			GameplayScript.isGameComplete = true;
			collision.transform.GetComponent<bicycle_code> ().CrashedScenerio ();
			}
	}

	public void onAnimEnd()
	{
		Destroy (gameObject);
	}
}
