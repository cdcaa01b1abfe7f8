/*
 * Makes the object follow the pointer while dragged, and raises CleanValue from 0 to 1 on the
 * first drag.
 */
using UnityEngine;
using DG.Tweening;

public class DushScript : MultiTouch
{
	public int CleanValue;
	
	void Start()
	{
		 CleanValue = 0;
	}
	
	public override void OnMouseDrag()
	{
		base.OnMouseDrag();
		if(CleanValue==0)
		{
			CleanValue++;
		}
		 Vector2 cp = Camera.main.ScreenToWorldPoint(Input.mousePosition);	
		gameObject.transform.position = cp;
	}
	
	void Update()
	{
		
	}
}
