/*
 * Runs a camera-flash effect for a photo button. On click it plays a sound, deactivates the listed
 * objects and creates a white flash sprite. The sprite goes transparent, after 0.1 s tweens back
 * to opaque, and then the objects are reactivated and the sprite fades out over 0.3 s before it is
 * destroyed. The flash object is held in a field shared by the click handler and the two later
 * callbacks.
 */
using UnityEngine;
using DG.Tweening;

public class TakeFoto : MonoBehaviour {

	public MButton photoBtn;

	public GameObject[] rendToOff;
	public GameObject[] objToOff;

	private GameObject flashlight;

	private void hideText(){
		GameObject obj = null;
		// Assignment inside the condition: the body runs only when an object with that name is
		// found.
		if(obj = GameObject.Find("ScreenshotManagerLabel")){
			TextMesh t = obj.GetComponent<TextMesh>();
			t.text = "";
			Color nc = new Color(1f,1f,1f,1f);
			obj.GetComponent<Renderer>().material.DOColor(nc,0f);
		}
	}

	// Use this for initialization
	void Start () {
		photoBtn.onDown = delegate(MButton a){
			getSound("DownSnd").play();
		};

		photoBtn.onClick = delegate(MButton a){
			getSound("photoSnd").play();
			foreach(GameObject obj in rendToOff)
				obj.SetActive(false);
			foreach(GameObject obj in objToOff)
				obj.SetActive(false);
			Texture2D _whitePixel = new Texture2D(1, 1);
			_whitePixel.SetPixel(0, 0, Color.white);
			_whitePixel.Apply();
			SpriteRenderer flash = new GameObject().AddComponent<SpriteRenderer>();
			// At 0.025 pixels per unit, the single white pixel spans 40 world units on each side.
			flash.sprite = Sprite.Create(_whitePixel, new Rect(0, 0, 1, 1),new Vector2(0.5f, 0.5f), 0.025f);
			flash.sortingLayerName = "main";
			flash.sortingOrder = 100;
			flashlight = flash.gameObject;
			
			Color transparent = new Color(1f,1f,1f,0f);
			flashlight.GetComponent<Renderer>().material.DOColor(transparent,0.001f);
			// restore is called by name through Invoke, so renaming the method stops the flash
			// sequence.
			Invoke("restore", 0.1f);
		};
	}

	private void restore(){
		flashlight.GetComponent<Renderer>().material
			.DOColor(new Color(1f,1f,1f,1f),0.1f).OnComplete(restoreNext);		
	}
	private void restoreNext(){
		foreach(GameObject obj in rendToOff)
			obj.SetActive(true);
		foreach(GameObject obj in objToOff)
			obj.SetActive(true);
		Color transparent = new Color(1f,1f,1f,0f);
		flashlight.GetComponent<Renderer>().material.DOColor(transparent,0.3f);
		Destroy(flashlight, 0.3f);
	}

	// Update is called once per frame
	void Update () {

	}

	public MSound getSound(string name){
		return GameObject.Find(name).GetComponent<MSound>();
	}
}
