/*
 * Gives a text label a darker copy of itself, offset slightly down-right as a drop shadow that
 * follows the label's position and text.
 */
using UnityEngine;

public class LabelUpUi : MLabel
{
	public bool IsShadow = true;
	
	private void Start () 
	{
		GetComponent<MeshRenderer>().sortingOrder = order;
		GetComponent<MeshRenderer>().sortingLayerID = layer;
		if (IsShadow)
		{
			createShadow();
		}
	}
	
	GameObject sh;
	
	void createShadow()
	{
		// The clone runs Start too, and its name is its parent's plus "_shadow", so it makes no
		// shadow of its own.
		if(gameObject.transform.parent == null ||gameObject.name != gameObject.transform.parent.name + "_shadow") 
		{
			sh = Instantiate(gameObject);
			sh.transform.parent = gameObject.transform;
			sh.transform.localScale = gameObject.transform.localScale;
			sh.name = name + "_shadow";
			GetComponent<MeshRenderer>().sortingOrder = order + 1;
			sh.transform.position = gameObject.transform.position + new Vector3(0.02f,-0.02f,0);
			Invoke("checkpos",0.01f);
			// Each RGB channel drops by 150/255 and alpha stays the same.
			sh.GetComponent<TextMesh>().color = GetComponent<TextMesh>().color + new Color(-150.0f/255,-150.0f/255,-150.0f/255);
		}
		Invoke("checkpos",0.05f);
	}
	
	void checkpos()
	{
		if(sh != null ) sh.transform.position = gameObject.transform.position + new Vector3(0.02f,-0.02f,0);
		OnResize();
	}
	
	void Update () 
	{
		if(sh!= null && sh.GetComponent<TextMesh>().text != text  ) sh.GetComponent<TextMesh>().text = text;
	}
}
