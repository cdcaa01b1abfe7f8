/*
 * Lets the player drag an apple with the pointer and feed it to the pet. Dropping it on "EatApple"
 * raises the shared hunger value by 0.1, capped at 1, plays a sound and may advance the tutorial.
 * The apple only counts once it has touched "dno" or another apple.
 */
using UnityEngine;

public class appleScript : MultiTouch
{
	
	/// <summary>
	/// Set once the apple has landed on "dno" or on another apple; a drop into "EatApple" before
	/// that is ignored.
	/// </summary>
	private bool activeApple;
	public GameObject HealAnim;
	
	void Start ()
	{

	}

	public override void OnMouseDrag(){
		base.OnMouseDrag ();
		// Converting to Vector2 drops the camera's z, so the apple stays on the sprite plane.
		Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		gameObject.transform.position = pos;
	}

	void OnCollisionEnter2D(Collision2D obj){
		Debug.Log ("123");
		if (obj.gameObject.name == "dno" || obj.gameObject.name == "apple(Clone)") {
			activeApple = true;
		}
	}

	void OnTriggerEnter2D(Collider2D obj){
		if (obj.gameObject.name == "dno") {
			activeApple = true;
		}

		if (obj.gameObject.name == "EatApple" && activeApple) {
			SceneGame.view.msounds [5].play(0f);

			// Caps hunger at 1: 0.85 becomes 0.95, while 0.95 goes to the else branch and is set
			// to exactly 1.
			if (MApplication.instance.profile.HungerValue <= 0.9f) {
				MApplication.instance.profile.HungerValue += 0.1f;
			} else {
				MApplication.instance.profile.HungerValue = 1;
			}


			// While the help sequence has not reached "play", feeding closes help window 1 and
			// moves on to the next tip.
			if (SceneGame.model.CurStepHelp != "play") {
				SceneGame.view.helpWindows [1].gameObject.SetActive (false);
			

				SceneGame.controller.ShowNewsPanel (Localization.getText ("cleanme"));
			}
			GameObject.Destroy (this.gameObject, 0);
		}
	}



	// Update is called once per frame
	void Update ()
	{
		
	}
}
