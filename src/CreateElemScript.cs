/*
 * Scrolls a strip of ground pieces, and can move the camera with it, while neither the pause nor
 * the finish panel is shown. In looping mode the child pieces are kept in order by x. When the
 * leftmost piece is behind the camera and off screen, its old spawns are cleared, it gets a new
 * obstacle and bonus, and it is moved after the rightmost piece. The list is rotated to match.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;

public class CreateElemScript : MonoBehaviour {


	public GameObject[] elemsfloor;
	List<Transform> backgroundPart;

	public List<GameObject> PersArray;

	public bool isLooping;
	public bool isLinkedToCamera;

	public Vector2 speed;
	public Vector2 direction;


	// Use this for initialization
	void Start () {
		PersArray = new List<GameObject> ();

		// Only children with a Renderer become pieces, because their bounds width is needed to
		// place them end to end.
		if (isLooping) {
			backgroundPart = new List<Transform> ();
			for (int i = 0; i < transform.childCount; i++) {
				Transform child = transform.GetChild (i);
				if (child.GetComponent<Renderer> () != null) {
					backgroundPart.Add (child);
				}
			}

			// Sorts by x so that the first item is always the leftmost piece and the last item the
			// rightmost.
			backgroundPart = backgroundPart.OrderBy (t => t.position.x).ToList ();
		}
	}

	// Update is called once per frame
	void Update () {
		if (!MPause.shown && !MFinish.shown) {
			Vector3 movement = new Vector3 (speed.x * direction.x, speed.y * direction.y, 0);

			// Scaling by deltaTime makes speed a distance per second, whatever the frame rate.
			movement *= Time.deltaTime;
			transform.Translate (movement);

			if (isLinkedToCamera) {
				Camera.main.transform.Translate (movement);
			}

			if (isLooping) {
				Transform firstChild = backgroundPart.FirstOrDefault ();

				if (firstChild != null) {
					// The piece is recycled only when it is left of the camera and also not
					// visible, so it never jumps while it is on screen.
					if (firstChild.position.x < Camera.main.transform.position.x && !firstChild.GetComponent<Renderer> ().IsVisibleFrom (Camera.main)) {
						foreach(Transform t in GameObject.Find(firstChild.name).GetComponentsInChildren<Transform>()) {
							// GetComponentsInChildren also returns the piece itself, so the name
							// check keeps it from being destroyed.
							if (t.name != firstChild.name) {
								Destroy (t.gameObject);
							}
						}
						createElement (firstChild.name);
						createBonus (firstChild.name);
						Transform lastchild = backgroundPart.LastOrDefault ();
						Vector3 lastpos = lastchild.transform.position;
						Vector3 lastSize = (lastchild.GetComponent<Renderer> ().bounds.max - lastchild.GetComponent<Renderer> ().bounds.min);

						// Places the piece right after the last one. Last at x = 20 and 10 units
						// wide puts this piece at x = 30.
						firstChild.position = new Vector3 (lastpos.x + lastSize.x, firstChild.position.y, firstChild.position.z);

						// Moving it to the end of the list keeps the list in x order for the next
						// check.
						backgroundPart.Remove (firstChild);
						backgroundPart.Add (firstChild);
					}
				}


			}
		}
	}

	void createElement(string lname){
		GameObject go;
		System.Random rand = new System.Random();

		if (lname == "f1") {
			// Next's upper bound is exclusive. Piece "f1" gets prefabs 0–3, any other piece gets
			// 4–7, and bonuses use 8–9, so elemsfloor needs at least 10 entries.
			go = Instantiate (this.elemsfloor [rand.Next (0,4)]);
		} else {
			go = Instantiate (this.elemsfloor [rand.Next (4,8)]);
		}
		Vector3 vec = new Vector3 (0,0, 0);
		// The spawn names "elem_"+lname and "bonus"+lname, such as "bonusf1", are the names that
		// HitTestScript reacts to.
		go.name = "elem_" + lname;
		go.GetComponent<Transform> ().parent = GameObject.Find (lname).GetComponent<Transform> ();
		go.transform.position = GameObject.Find (lname).GetComponent<Transform> ().position + vec;
	}

	void createBonus(string lname){
		GameObject go;
		System.Random rand = new System.Random();

		go = Instantiate (this.elemsfloor [rand.Next (8,10)]);
		// The int overload of Random.Range excludes its maximum, so the offset is -5..4 on x and
		// -3..2 on y.
		Vector3 vec = new Vector3 (UnityEngine.Random.Range(-5,5), UnityEngine.Random.Range(-3,3), 0);
		go.name = "bonus" + lname;
		go.GetComponent<Transform> ().parent = GameObject.Find (lname).GetComponent<Transform> ();
		go.transform.position = GameObject.Find (lname).GetComponent<Transform> ().position + vec;
	}
}
