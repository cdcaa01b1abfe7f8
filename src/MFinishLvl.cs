/*
 * End-of-level popup: resume advances the level index and reloads the Game scene, and back loads
 * Menu.
 */
using UnityEngine;

public class MFinishLvl : MPopup
{
	public GameObject BackLvl;
	
	protected override void InitGui()
	{
		base.InitGui();
		
		resumeBtn.onDown = (MButton a) => 
		{
			getSound("DownSnd").play();
		};
		resumeBtn.onClick = (MButton a) =>
		{
			getSound("UpSnd").play();
			MApplication.instance.currentLevel ++;
			Application.LoadLevel("Game");
		};
	}
	
	protected override void OnBackClick()
	{
		base.OnBackClick();
		Application.LoadLevel("Menu");
	}
}
