/*
 * A tappable pickup that raises the profile's happiness by 0.25, capped at 1, copies it into the
 * happiness bar of whichever game instance exists, then fades out while a growing "+25" label
 * spins with it, and is destroyed after five seconds.
 */
using UnityEngine;
using DG.Tweening;

public class HappyScript : MultiTouch
{
	bool showt=false;
	int speed;
	
	void Start()
	{
		gameObject.GetComponentInChildren<TextMesh>().text=string.Empty;
		// Range(-2, 3) gives -2 to 2; a zero becomes 1, so the spin speed is never zero.
		speed=Random.Range(-2,3);
		if(speed==0)
		speed++;
	}
	
	
	public override void OnMouseDown()
	{
		// Values above 0.75 jump straight to 1, e.g. 0.8 becomes 1 rather than 1.05.
		if(MApplication.instance.profile.HappinessValue<=0.75f)
		{
			MApplication.instance.profile.HappinessValue += 0.25f;
		}
		else
		{
			MApplication.instance.profile.HappinessValue = 1f;
		}
		if(GameMemory.instance!=null)
			GameMemory.instance.happiness.fillAmount = MApplication.instance.profile.HappinessValue;
		if(CristalGameGravity.instance!=null)
			CristalGameGravity.instance.happiness.fillAmount = MApplication.instance.profile.HappinessValue;
		if(GameCristal.instance!=null)
			GameCristal.instance.happiness.fillAmount = MApplication.instance.profile.HappinessValue;
		
		// Without body and collider it no longer falls or takes further taps during the fade.
		Destroy(gameObject.GetComponent<Rigidbody2D>(),0);
		Destroy(gameObject.GetComponent<BoxCollider2D>(),0);
		
		
		gameObject.GetComponent<Renderer>().material.DOFade(0,3f);
		
		showText();
		Destroy(gameObject,5);
	}
	
	void showText()
	{
		showt=true;
				gameObject.GetComponentInChildren<TextMesh>().text=Localization.getText("happy") + " +25";
				GameObject go = gameObject.GetComponentInChildren<MLabel>().gameObject;
		go.transform.DOScale(new Vector3(2,2,1),5);
		gameObject.GetComponentInChildren<MLabel>().gameObject.GetComponent<Renderer>().material.DOFade(0,6);
	}
	
	void Update()
	{
		if(showt)
		{
			transform.Rotate(0,0,speed);
			// Turning the label the other way cancels the parent's spin, so the text stays
			// upright.
			gameObject.GetComponentInChildren<MLabel>().gameObject.transform.Rotate(0,0,-speed);
		}
	}
}
