using UnityEngine;

public class TriggerScript : MonoBehaviour {

	// params
	GameObject obtainedObject;
	float timeCur;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerExit2D (Collider2D other){
	
	}

	// Update is called once per frame
	void Update () {
		
	}

	void checkDamage() {
	
	}

	void OnTriggerStay2D(Collider2D other){
	
	}

	void OnTriggerEnter2D(Collider2D other){
	}

	void FinishLvl() {
	}

	void completeGame() {
	}

	void Finish() {
	}

	void completeLvl() {

		
	}
}
