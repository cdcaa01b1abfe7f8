/*
 * Shows a lock badge with the character level needed to unlock an item. It reads that level from
 * the parent TapElemScript and removes the badge once the item is unlocked.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class lockerScript : MonoBehaviour {

	int lvlUnlock = 2;

	// Use this for initialization
	void Start () {

		lvlUnlock = gameObject.GetComponentInParent<TapElemScript> ().UnlockLvl;

		// The item is looked up by its sprite name in the unlocked list, so renaming a sprite
		// changes whether the item counts as unlocked.
		string name =  gameObject.GetComponentInParent<TapElemScript> ().GetComponent<Image> ().sprite.name;

		Text text = transform.Find ("Text").GetComponent<Text> ();
		text.text = lvlUnlock.ToString ();
	
		if (SceneGame.model.NameUnlockItems.Contains (name)) {
			Destroy (this.gameObject);
		}if (MApplication.instance.profile.LvlCharacter >= lvlUnlock) {
			Destroy (this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown(){
		
	}
}
