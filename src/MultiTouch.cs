/*
 * Base component for touchable objects. Each frame it raycasts every touch and calls the virtual
 * OnTouch hooks when the first 2D collider hit shares this GameObject's name. Unity's mouse events
 * go to the optional onDown, onDrag and onClick delegates. setEnabled switches input on or off and
 * dims the sprite.
 */
using UnityEngine;
using DG.Tweening;
using System;
using DG;
public class MultiTouch : MonoBehaviour {

	float deltaTouch = 6.4f;
	float newdeltaTouch = 6.4f;
	public delegate void Func (MultiTouch target);
	public Func onClick;
	public Func onDrag;
	public Func onDown;
	Vector2 basePosMouse;
	bool _enable=true;
	Vector2 CameraPos;
	Vector2 CameraContPos;
	float size;
	float val;
	public float delta;

	// Use this for initialization
	public virtual void Start () {
		Invoke("wait",0.1f);
	}
	void wait(){
	}
	// Update is called once per frame
	public virtual void Update (){
		if (Input.touchCount != 0) {
			foreach (Touch touch in Input.touches) {
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
				// Matching is by name, so another object with the same name also triggers these
				// hooks.
				if (touch.phase == TouchPhase.Began && hit.collider != null && hit.collider.gameObject.name.Equals(this.gameObject.name)) {
					OnTouchBegan();  
				}
				if (touch.phase == TouchPhase.Canceled && hit.collider != null && hit.collider.gameObject.name.Equals(this.gameObject.name)) {
					OnTouchCanceled();  
				}
				if (touch.phase == TouchPhase.Ended && hit.collider != null && hit.collider.gameObject.name.Equals(this.gameObject.name)) {
				OnTouchEnded();}
				if (touch.phase == TouchPhase.Moved && hit.collider != null && hit.collider.gameObject.name.Equals(this.gameObject.name)) {
					OnTouchMoved();  
				}
			}
		}
	}

	// Touches
	public virtual void OnTouchMoved() {
		Debug.Log("moved");
	}
	public virtual void OnTouchEnded () {
		Debug.Log("end");
	}
	void returnSize(){
	}
	void Upsise(){
	}
	
	public virtual void OnTouchCanceled() {
		Debug.Log("canceled");
	}
	
	
	public virtual void OnTouchBegan() {
	}

	// Mouse
	public virtual void OnMouseDown() {
		// If no handler is assigned, the event is ignored.
		if (onDown != null) {
			onDown(this);  
		}
	}
	public virtual void OnMouseDrag() {
		if (onDrag != null) {
			onDrag(this);  
		}
	}
	public virtual void OnMouseUp() {
		if (onClick != null) {
			onClick(this);  
		}
	}

	public virtual void setEnabled(bool enable) {
		Debug.Log("set");
		_enable = enable;
		BoxCollider2D _collider = this.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D;
		if (enable) {
			// A duration of 0 sets the alpha at once. Disabling also turns off the collider, which
			// stops raycast hits and mouse events.
			this.GetComponent<Renderer>().material.DOFade(1,0);
			_collider.enabled = true;
		}
		else {
			this.GetComponent<Renderer>().material.DOFade(0.5f,0);
			_collider.enabled = false;
			Debug.Log("disable");
		}
	}

}
