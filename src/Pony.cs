/*
 * The pet on the home scene: its dirt images, which MainController fades by cleanness, its
 * shower objects, shown while it washes, and its eyelids, opened at start, when it also puts on
 * the parts and colours saved by dressing (MainModel's getters give the first ones).
 */
using UnityEngine;
using UnityEngine.UI;

public class Pony : MonoBehaviour
{
	public Image[] Dirts;
	public Transform[] Clean;
	public GameObject closedEyes;

	public void HideShowClean(bool show)
	{
		foreach (Transform t in Clean)
			t.gameObject.SetActive(show);
	}

	public void openEyes()
	{
		closedEyes.SetActive(false);
		wearSaved();
	}

	// Dresses each part that CreateNewStylePony knows by name (children of the pony) and tints what it selects.
	void wearSaved()
	{
		MVC.Main.MainModel m = SceneGame.model;
		string[] parts = { "hair0", "eyes_4", "body", "tail0" };
		string[] names = { m.HairMain, m.eyes, m.wings, m.tail };
		Color[] colours = { m.HairColor, m.EyesColor, m.BodyColor, m.TailColor };
		for (int i = 0; i < parts.Length; i++)
		{
			SceneGame.controller.CreateNewStylePony(transform.Find(parts[i]).gameObject, names[i]);
			foreach (GameObject g in SceneGame.view.selectedElem)
				g.GetComponent<Image>().color = colours[i];
			SceneGame.view.selectedElem.Clear();
		}
	}
}
