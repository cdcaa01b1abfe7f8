/*
 * Removes the object named "frog" and plays the sound on the object named "kill" when hide is
 * called.
 */
using UnityEngine;

public class KillScript : MonoBehaviour {
	public GameObject explode;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	 void OnCollisionEnter2D (Collision2D other)
	{
		
	}

	


	void hide(){
		Destroy (GameObject.Find ("frog"));
		GameObject.Find ("kill").GetComponent<MSound>().play(0);
	}
}
