/*
 * Slides a panel between its starting height and a target height over one second with DOTween.
 * isHidden changes only when a slide finishes, so Show and Hide each act from one resting state
 * only.
 */
using UnityEngine;
using DG.Tweening;

public class colorPanelScript : MonoBehaviour {

	public Transform pos;
	private Vector3 curpos;
	private bool isHidden = true;

	// Use this for initialization
	void Start () {
		// Records the resting position that Hide returns to; it is taken at start-up, so the panel
		// must begin in its hidden place.
		curpos = transform.position;
	}

	public void Show(){
		Debug.Log ("show" + isHidden);
		if (isHidden) {
			transform.DOMoveY (pos.position.y, 1).OnComplete (move_complete);

		}
	}						 

	void move_complete(){
		
		this.isHidden = false;
	}

	public void Hide(){
		if (!isHidden) {
			transform.DOMoveY (curpos.y, 1).OnComplete (hide_complete);

		}
	}

	void hide_complete(){
		
		this.isHidden = true;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
