/*
 * The pause popup: while it shows, shown and MApplication.instance.pause are true and game time
 * stands still. Resume or back closes it; closing (or leaving the scene) clears all three.
 */
using UnityEngine;

public class MPause : MPopup
{
	public static bool shown = false;

	protected override void InitGui()
	{
		base.InitGui();
		shown = true;
		MApplication.instance.pause = true;
		Time.timeScale = 0;

		resumeBtn.onDown = delegate (MButton a)
		{
			getSound("DownSnd").play();
		};

		resumeBtn.onClick = delegate (MButton a)
		{
			getSound("UpSnd").play();
			Destroy(gameObject);
		};
	}

	protected override void OnBackClick()
	{
		base.OnBackClick();
		Destroy(gameObject);
	}

	// Hides MPopup's OnDestroy (the engine calls the most-derived one), so it turns EventObj back
	// on as that one does.
	void OnDestroy()
	{
		shown = false;
		MApplication.instance.pause = false;
		Time.timeScale = 1;
		if (EventObj != null)
		{
			EventObj.SetActive(true);
		}
	}
}
