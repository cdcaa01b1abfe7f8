/*
 * Tappable grid block that is shrunk to nothing on Awake and then tweened up to 0.4 scale over two
 * seconds in Start. Taps fill two static fields shared by all blocks: the first tapped block
 * becomes select and grows by 0.1, and a different block tapped next becomes moveTo. Nothing here
 * clears them. A detonator block instead makes itself select, drops its flag and passes its grid
 * coordinates to GameCristal.DetonatorFunc.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Block : MultiTouch
{
	public Sprite[] Img;
	public int ID = 0;
	public int x = 0, y = 0;
	public bool detonator=false;
	Vector3 myScale;
	public static Transform select, moveTo;
	float startTime;
    	
	void Awake () 
	{
		transform.DOScale(new Vector3(0,0,0),0);
	}
	
	void Start ()
	{
		myScale = new Vector3(0.4f,0.4f,0.4f);
		startTime=Time.time;
		transform.DOScale(new Vector3(0.4f,0.4f,0.4f),2);
	}
         
	void Update ()
    {
		}

	public override void OnMouseDown () 
	{
	    base.OnMouseDown();
		// ACCELERATION DESTROY
		if (detonator)
		{
			select = transform;
			detonator = false;
			GameCristal.instance.DetonatorFunc (x, y);
		}		
		
		// A detonator has just set select to itself, so neither branch below runs for it.
		if (!select) 
		{
			select = transform;
			Debug.Log ("select" + select);
			transform.localScale = new Vector3 (myScale.x + 0.1f, myScale.y + 0.1f, myScale.z + 0.1f);
		} 
		else if (select != transform) 
		{
			if (!moveTo) 
			{
				moveTo = transform;
			}
		}	
	}
	
	
}
