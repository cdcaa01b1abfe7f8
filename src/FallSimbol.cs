/*
 * Builds a column of 49 random-character labels under Field and steps it down 0.3 units every 0.05
 * seconds, wrapping it back to y 20 once it is at or below -25. Each column claims a distinct slot
 * in mc.drags, a list shared with other columns, so columns using it never share an x.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;

public class FallSimbol : MonoBehaviour {
	public GameObject Field;
	public GameObject ElementExample;
	public int drag;
	public MatrixController mc;
	public  List<MLabel> simb=new List<MLabel>();
	float Delay;
	System.Random rand1 = new System.Random();
	
	// Use this for initialization
	void Start () {
		GetComponent<MLabel>().text=((char)rand1.Next(1040, 1103)).ToString();
		Delay=UnityEngine.Random.Range(0.1f,10f);
		checkIt();
	}
	//запуск
	void checkIt()
	{
		 // Slots run from -40 to 40; the recursion retries until a free slot turns up, so it only
		 // ends while fewer than 81 slots are taken.
		 drag = UnityEngine.Random.Range(-40,41);
		if(!mc.drags.Contains(drag))
		{
			mc.drags.Add(drag);
			Invoke("DelayStart",Delay);
		}
		else
		{
			checkIt();
		}
	}
	void DelayStart()
	{
		
		//запуск
		transform.position=new Vector3(drag*0.3f,transform.position.y,transform.position.z);
		for(int i = 1; i<50; i++)
		{
			GameObject copy = Instantiate(ElementExample);
			copy.name=i+"block";
			copy.transform.parent=Field.transform;
			copy.GetComponent<MLabel>().text=((char)rand1.Next(1040, 1103)).ToString();
			copy.GetComponent<TextMesh>().color=new Color(0.1f,0.6f,0,1);
			copy.transform.localPosition = new Vector3 (0,i*0.3f,0);
			simb.Add(copy.GetComponent<MLabel>());
		}
		transform.DOMoveY(transform.position.y-0.3f,0f).OnComplete(MoveAgain);
	}
	
	void MoveAgain()
	{
		transform.DOMoveY(transform.position.y-0.3f,0f);
		if(transform.position.y<=-25)
		{
			transform.DOMoveY(20,0);
			if(mc.drags.Contains(drag))
			mc.drags.Remove(drag);
			drag= UnityEngine.Random.Range (-40,41);
			while(mc.drags.Contains(drag)) drag= UnityEngine.Random.Range (-40,41);
			if(!mc.drags.Contains(drag))
			mc.drags.Add(drag);
			transform.position=new Vector3(drag*0.3f,transform.position.y,transform.position.z);
		}
		Invoke("MoveAgain",0.05f);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
