/*
 * Watches for the Escape key every frame and hands it to OnBackClick. UnlockGames shows the main
 * scene's minigame buttons according to the profile's character level.
 */
using UnityEngine;

namespace MVC.Scroller
{
	public class ScrollerController : MonoBehaviour
	{
		private void UnlockGames()
		{
			// The thresholds add up: at level 5 the ynGame, MemoryGame and cristalGame buttons are
			// shown. A level of 0 or more always passes the first check.
			if(MApplication.instance.profile.LvlCharacter>=0)
				SceneGame.view.ynGame.gameObject.SetActive(true);

			if(MApplication.instance.profile.LvlCharacter>=3)
				SceneGame.view.MemoryGame.gameObject.SetActive(true);

			if(MApplication.instance.profile.LvlCharacter>=5)
				SceneGame.view.cristalGame.gameObject.SetActive(true);

			if(MApplication.instance.profile.LvlCharacter>=10)
				SceneGame.view.GravityGame.gameObject.SetActive(true);
		}

		private void Update ()
		{
			// On Android the system back button also arrives as Escape.
			if (Input.GetKeyDown(KeyCode.Escape))
				OnBackClick();
		}

		private void OnBackClick ()
		{
		}
	}
}
