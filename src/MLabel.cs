/*
 * A text label: the object's TextMesh text and its renderer's sorting order and sorting layer id.
 */
using UnityEngine;

public class MLabel : MUIComponent
{
	public string text
	{
		get { return GetComponent<TextMesh>().text; }
		set { GetComponent<TextMesh>().text = value; }
	}

	public int order
	{
		get { return GetComponent<Renderer>().sortingOrder; }
		set { GetComponent<Renderer>().sortingOrder = value; }
	}

	/// <summary>
	/// The sorting layer's id (LabelUpUi hands it to sortingLayerID).
	/// </summary>
	public int layer
	{
		get { return GetComponent<Renderer>().sortingLayerID; }
		set { GetComponent<Renderer>().sortingLayerID = value; }
	}
}
