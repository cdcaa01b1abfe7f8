/*
 * Slides a panel and this button up or down with DOTween each time MD is called. Start locks the
 * button for 1.2 s, then check records both resting positions, takes the shown height from dd and
 * hides dd. Every move locks the button until its tween completes, so two slides never overlap.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour {

	public GameObject elemHide;
	public bool isShown;
	private Vector3 pos,panelpos;
	public GameObject pp;
	public Transform dd;
	private float shownY;
	public float dist=5;
	// Use this for initialization
	void Start () {
		this.GetComponent<Button>().interactable=false;
		Invoke("check", 1.2f);
	}

	void check ()
	{
		pos=transform.position;
		// These resting positions are captured only once, so both objects must be at rest when
		// check runs.
		panelpos=pp.transform.position;
		shownY=dd.position.y;
		dd.gameObject.active=false;
		this.GetComponent<Button>().interactable=true;
	}

	public void MD ()
	{
		if(elemHide!=null)
			elemHide.active=false;
		this.GetComponent<Button>().interactable=false;

		if(!isShown)
		{
			isShown=true;
			Show();

		}else
		{
			isShown=false;
			Hide();
		}	
	}


	void Show ()
	{
		// Keeps the panel's gap to the button: e.g. panel y 2, button y 0, shownY 5 moves the
		// panel to 7.
		pp.transform.DOMoveY(panelpos.y-pos.y+shownY, 1);

		transform.DOMoveY(shownY, 1).OnComplete(completeMove);
	}

	void Hide()
	{
		pp.transform.DOMoveY(panelpos.y, 1);

		transform.DOMoveY(pos.y, 1).OnComplete(completeMove);;
	}

	void completeMove ()
	{
		this.GetComponent<Button>().interactable=true;
	}

	// Update is called once per frame
	void Update () {

	}
}
