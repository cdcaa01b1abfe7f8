/*
 * Debug panel whose buttons are wired once in Start to lambdas that directly edit the profile,
 * PlayerPrefs and the SceneGame model and view. Close hides the panel and clears its text. The
 * other buttons raise or reset the character level, wipe every stored pref, zero the model's
 * diamonds, clear unlocked items, or show the four mini-game entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdminModule : MonoBehaviour 
{
	public Button UpLvl;
	public Button resetLvl;
	public Button RemovePrefs;
	public Button RemoveDiamonds;
	public Button RemoveUnlocks;
	public Button Close;
	public Button UnlockAllGames;
	
	void Start ()
	{
		Close.onClick.AddListener (
			() => 
				{
				SceneGame.view.AdminPanel.SetActive (false);
				SceneGame.view.AdminText.text = string.Empty;
				        
				});
		UpLvl.onClick.AddListener (
			() => 
				{
				MApplication.instance.profile.LvlCharacter++;
				// The new level is added to the Diamonds pref, so going from level 3 to 4 with 10
				// stored gives 14; a missing key reads as 0.
				var allDiamonds = PlayerPrefs.GetInt ("Diamonds") + MApplication.instance.profile.LvlCharacter;
				PlayerPrefs.SetInt ("Diamonds", allDiamonds); 
				SceneGame.model.lvlTxt.text = Localization.getText ("lvl") + " " + MApplication.instance.profile.LvlCharacter;
				    
				});
		resetLvl.onClick.AddListener (
			() => {
			MApplication.instance.profile.LvlCharacter = 1;    
				      
				});
		RemovePrefs.onClick.AddListener (
			() => {
			// After this, each BaseProfile getter writes its default again the next time it is
			// read.
			PlayerPrefs.DeleteAll ();
			    
				});
		RemoveDiamonds.onClick.AddListener (
			() => {
			SceneGame.model.Diamonds = 0;

				      
				});
		RemoveUnlocks.onClick.AddListener (
			() => {
			SceneGame.model.CurUnlockItems = string.Empty;
		    SceneGame.model.NameUnlockItems.Clear ();              
				      
				});
		UnlockAllGames.onClick.AddListener (
			() => {
				SceneGame.view.ynGame.gameObject.SetActive (true);
				SceneGame.view.MemoryGame.gameObject.SetActive (true);
				SceneGame.view.cristalGame.gameObject.SetActive (true);
				SceneGame.view.GravityGame.gameObject.SetActive (true);                

				});
	}


	void Update () 
	{
		
	}
}
