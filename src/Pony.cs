/*
 * The pet on the home scene: its dirt images, which MainController fades by cleanness, its
 * shower objects, shown while it washes, and its eyelids, opened at start.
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
	}
}
