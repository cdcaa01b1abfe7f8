/*
 * Reacts when the object's trigger touches scrolling pieces by their names. Ground pieces "f1" and
 * "f2" play a hit sound. The bonuses "bonusf1" and "bonusf2" play their own sounds and kick the
 * body upward off-centre. The remaining methods play sounds and free other named bodies for
 * physics.
 */
using UnityEngine;

public class HitTestScript : MonoBehaviour
{

	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnCollisionEnter2D (Collision2D other)
	{
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		
		// Pieces "f1" and "f2" are the looping ground pieces whose names CreateElemScript keeps
		// when it recycles them.
		if (other.GetComponent<Collider2D> ().name == "f1" || other.GetComponent<Collider2D> ().name == "f2") {
			GameObject.Find ("hittestbot").GetComponent<MSound> ().play (0);
		} 
		Vector2 a = this.gameObject.GetComponent<Transform> ().position;
		if (other.GetComponent<Collider2D> ().name == "bonusf2") {
			GameObject.Find ("bonus1").GetComponent<MSound> ().play (0);
			// The upward push is applied 1 unit right of the body's position, so it lifts the body
			// and also spins it. The "bonusf1" case below pushes 1 unit left and so spins it the
			// other way.
			this.gameObject.GetComponent<Rigidbody2D> ().AddForceAtPosition (Vector3.up * 50f, new Vector2(a.x + 1f, a.y));
		} 
		if (other.GetComponent<Collider2D> ().name == "bonusf1") {
			GameObject.Find ("bonus2").GetComponent<MSound> ().play (0);
			this.gameObject.GetComponent<Rigidbody2D> ().AddForceAtPosition (Vector3.up * 50f, new Vector2(a.x - 1f, a.y));
		}
	}

	void OnTriggerExit2D (Collider2D other)
	{
		
	}


	void nextDestroyHand ()
	{	

		// The rotation lock is released only when both hand0 and hand1 still have a Rigidbody2D.
		if (GameObject.Find ("hand0").GetComponent<Rigidbody2D> () != null && GameObject.Find ("hand1").GetComponent<Rigidbody2D> () != null) {
			GameObject.Find ("hand_x").GetComponent<Rigidbody2D> ().fixedAngle = false;
			GameObject.Find ("hand0").GetComponent<Rigidbody2D> ().fixedAngle = false;

			GameObject.Find ("hand1").GetComponent<Rigidbody2D> ().fixedAngle = false;
		}
		 
	}

	void nextDestroy ()
	{
		GameObject.Find ("rope").GetComponent<MSound> ().play (0);
		if (GameObject.Find ("deadman") != null) {
			// Making the body non-kinematic hands it to physics, so gravity and collisions move it
			// from here on.
			GameObject.Find ("deadman").GetComponent<Rigidbody2D> ().isKinematic = false;
		}  

	}


	void nextDestroy2 ()
	{ 
		
	}

	public void nextDestroy3 ()
	{
	}

}
