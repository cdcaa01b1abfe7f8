/*
 * Opens the on-screen keyboard when this object is clicked, and once input is done copies the
 * typed text into the label on the object named colorTxt.
 */
using UnityEngine;

public class DownScript : MonoBehaviour {
	public TouchScreenKeyboard keyboard;
	private string text;
	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown()
	{
		keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default, false, false, false);
		keyboard.active=true;
	}

	// Update is called once per frame
	void Update () {
		if(keyboard!=null)
		{
			if (keyboard.done)
			{
				GameObject.Find("colorTxt").GetComponent<MLabel>().text=keyboard.text;
				
				Debug.Log("User input is: " + text);
			}
			// Saved as the starting text for the next Open.
			text=keyboard.text;
		}
	}
}
