/*
 * Shows an end-of-game popup with a score label: resume reloads the Game scene, back loads Menu,
 * and a static flag marks the popup as shown from GUI setup until destruction.
 */
using UnityEngine;

public class MFinish : MPopup
{
    public MLabel scorelabel;

    public static bool shown = false;
    public string NameLayerText = "popup";
    public MFinish()
    {
    }

    protected override void InitGui()
    {
        base.InitGui();
        shown = true;
        resumeBtn.onDown = delegate (MButton a)
        {
            getSound("DownSnd").play();
        };

        resumeBtn.onClick = delegate (MButton a)
        {
            getSound("UpSnd").play();

            MApplication.instance.pause = false;
			Application.LoadLevel("Game");
        };

        // Both labels go on the popup's sorting layer at order 3.
        label.GetComponent<Renderer>().sortingLayerName = NameLayerText;
        label.GetComponent<Renderer>().sortingOrder = 3;
        scorelabel.GetComponent<Renderer>().sortingLayerName = NameLayerText;
        scorelabel.GetComponent<Renderer>().sortingOrder = 3;
    }

    public void SetScore(float Val) {
        Debug.Log("val " + Val);
        // For Val 12.5 this reads the localized score word, a colon, then 12.5.
        scorelabel.text = Localization.getText("score") + ": " + Val;
    }

    void OnDestroy()
    {
        shown = false;
        // Pause is cleared here too, whatever way the popup closes.
        MApplication.instance.pause = false;
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();

        Application.LoadLevel("Menu");
    }

}
