/*
 * Unlock-gated selector for a style element. When a press ends, by mouse or touch, the element is
 * applied if UnlockLvl is within the profile's character level or its sprite name is among the
 * unlocked items. Otherwise the confirm menu opens with the sprite, the first child's
 * lockerScript, the level and the name. Applying hides the confirm menu, plays sound 3, shows the
 * colour panel, marks the drag panel hidden, empties the selection and asks the controller to
 * create the new style.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapElemScript : MultiTouch {

	public string type = "";
	public GameObject SelectedElem;
	GameObject Panel;
	GameObject PanelColor;

	GameObject FatherPanel;

	Vector2 posPanel;

	float distance = 0;
	float savedTime = 0;

	bool status = false;

	float maxy = 1111;
	float miny = -1111;

	float startP = 0, endP = 0, distMove = 0;
	Vector2 pos;

	public int UnlockLvl;

	lockerScript LS;

	// Use this for initialization
	void Start () {
		// The first child must carry a lockerScript; it is handed to the confirm menu for locked
		// elements.
		LS = transform.GetChild(0).GetComponent<lockerScript>();
		Panel = SceneGame.view.Panel;
		PanelColor = SceneGame.view.panelColor;
		FatherPanel = transform.parent.gameObject;

		pos = Panel.transform.position;
		posPanel = Panel.GetComponent<DragScript>().pos;
		
		status = Panel.GetComponent<DragScript>().IsShowedPanel;
	}

	public override void OnMouseDown()
	{
		base.OnMouseDown();
		onClick();
	}
	
	public override void OnTouchBegan()
	{
		base.OnTouchBegan();
		onClick();
	}

	void onClick() {
	}
	
	public override void OnMouseDrag()
	{
		base.OnMouseDrag();
	}

	public override void OnTouchMoved()
	{
		base.OnTouchMoved();
	}

	public override void OnMouseUp()
	{
		base.OnMouseUp();
		// Equal levels count as unlocked: UnlockLvl 3 with character level 3 applies the element.
		if(UnlockLvl <= MApplication.instance.profile.LvlCharacter || 
			SceneGame.model.NameUnlockItems.Contains(GetComponent<Image>().sprite.name)){
			onUp();
		} else {
			SceneGame.controller.ShowConfirmMenu(GetComponent<Image>().sprite, LS, UnlockLvl, GetComponent<Image>().sprite.name);
		}

	}

	public override void OnTouchEnded()
	{
		base.OnTouchEnded();
		if(UnlockLvl <= MApplication.instance.profile.LvlCharacter || 
		   SceneGame.model.NameUnlockItems.Contains(GetComponent<Image>().sprite.name)){
			onUp();
		} else {
			SceneGame.controller.ShowConfirmMenu(GetComponent<Image>().sprite, LS, UnlockLvl, GetComponent<Image>().sprite.name);
		}
	}

	void onUp(){
		SceneGame.controller.HideConfirmMenu();

		SceneGame.view.msounds[3].play();

		PanelColor.GetComponent<colorPanelScript>().Show();
		Panel.GetComponent<DragScript>().IsShowedPanel = false;
		if(SceneGame.view.selectedElem.Count > 0)
			SceneGame.view.selectedElem.Clear();
		// The element to apply is passed together with this GameObject's name.
		SceneGame.controller.CreateNewStylePony(SelectedElem, gameObject.name);
	}
}
