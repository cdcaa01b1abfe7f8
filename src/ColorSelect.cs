/*
 * The colour picker panel: a tap, and then the finger as it drags, picks the hue under the pointer,
 * from red at the panel's left edge round to red again at its right, and tints the pony elements
 * being dressed. The colour it hands on is the one the part being dressed shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSelect : MonoBehaviour
{
	public Color selectedColor
	{
		get { return SceneGame.view.selectedElem[0].GetComponent<Image>().color; }
	}

	void OnMouseDown()
	{
		OnMouseDrag();
	}

	void OnMouseDrag()
	{
		Bounds b = GetComponent<Renderer>().bounds;
		float h = 6f * Mathf.InverseLerp(b.min.x, b.max.x, Camera.main.ScreenToWorldPoint(Input.mousePosition).x);
		Color picked = new Color(Mathf.Clamp01(Mathf.Abs(h - 3f) - 1f), Mathf.Clamp01(2f - Mathf.Abs(h - 2f)), Mathf.Clamp01(2f - Mathf.Abs(h - 4f)));
		foreach (GameObject elem in SceneGame.view.selectedElem)
		{
			Image img = elem.GetComponent<Image>();
			if (img != null)
				img.color = picked;
		}
	}
}
