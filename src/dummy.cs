/*
 * Loads the scene named in the LoadScene pref, or Menu if unset, on its first Update, and deletes
 * that key when destroyed.
 */
using UnityEngine;

public class dummy : MScene {
	private bool once;
	
	public string TryLoad = "";
	
	protected override void InitGui () {
		base.InitGui();
		once = false;
		TryLoad = PlayerPrefs.GetString("LoadScene", "Menu");
	}

	void Update () {
		if (!once) {
			Application.LoadLevel(TryLoad);
			once = true;
		}
	}
	
	void OnDestroy () {
		PlayerPrefs.DeleteKey("LoadScene");
	}
}
