/*
 * Shows a popup over the current scene. InitGui centres it on the main camera and wires the menu
 * and replay buttons to play a press sound, then load the "Menu" scene or reload the current one.
 * It also draws the popup's parts on the "popup" sorting layer and stretches the backdrop over the
 * visible world area. While the popup exists, the scene's event object (taken from SceneGame.view
 * when set) stays inactive, and OnDestroy turns it back on.
 */
using UnityEngine;

public class MPopup : MScene {
	public MLabel label;
	public MButton menuBtn;
	public MButton resumeBtn;
	public MButton replayBtn;

    public GameObject EventObj;
	public GameObject setting;
    protected override void InitGui() {
        base.InitGui();

        // Keeps the popup's own z, so only its x and y follow the camera.
        Vector3 p = Camera.main.transform.position;
        p.z = transform.position.z;
        transform.position = p;

        if (menuBtn != null) {
            menuBtn.onDown = delegate(MButton a) {
                getSound("DownSnd").play(0);
            };

            menuBtn.onClick = delegate(MButton a) {

                getSound("UpSnd").play(0);

                Application.LoadLevel("Menu");
            };
        }

        if (replayBtn != null) {
            replayBtn.onDown = delegate(MButton a) {
                getSound("DownSnd").play(0);
            };
            
            replayBtn.onClick = delegate(MButton a) {

                getSound("UpSnd").play(0);

                Application.LoadLevel(Application.loadedLevelName);
            };
        }
        back.GetComponent<Renderer>().sortingLayerName = "popup";
        label.GetComponent<Renderer>().sortingLayerName = back.GetComponent<Renderer>().sortingLayerName;
        // One above the backdrop's order on the same layer, so the label draws over the backdrop.
        label.GetComponent<Renderer>().sortingOrder = back.GetComponent<Renderer>().sortingOrder + 1;

        if (menuBtn != null) {
            menuBtn.GetComponent<Renderer>().sortingLayerName = "popup";
        }
        if (resumeBtn != null) {
            resumeBtn.GetComponent<Renderer>().sortingLayerName = "popup";
        }
        if (replayBtn != null) {
            replayBtn.GetComponent<Renderer>().sortingLayerName = "popup";
        }

        if (back != null) {
            MSprite sp = back.GetComponent(typeof(MSprite)) as MSprite;

            sp.scaleY = sp.scaleX = 1;
            // The larger ratio makes the backdrop cover the whole view area: a 20 by 10 area over
            // a 10 by 10 sprite gives max(2, 1) = 2.
            sp.scaleY = sp.scaleX = Mathf.Max(MApplication.instance.worldViewArea.width / sp.width, MApplication.instance.worldViewArea.height / sp.height);

            sp.x = MApplication.instance.worldViewArea.center.x;
            sp.y = MApplication.instance.worldViewArea.center.y;
        }

        if (SceneGame.view != null)
        {
            EventObj = SceneGame.view.EventObj;
        }
        if (EventObj != null)
        {
            EventObj.SetActive(false);
        }
    }

    void OnDestroy()
    {
        if (EventObj != null)
        {
            EventObj.SetActive(true);
        }
    }
}
