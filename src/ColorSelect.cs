/*
 * The colour picker panel: a tap picks the hue under the pointer, from red at the panel's left
 * edge round to red again at its right, and tints the pony elements being dressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSelect : MonoBehaviour
{
	public Color selectedColor = Color.white;

	void OnMouseDown()
	{
		Bounds b = GetComponent<Renderer>().bounds;
		float h = 6f * Mathf.InverseLerp(b.min.x, b.max.x, Camera.main.ScreenToWorldPoint(Input.mousePosition).x);
		selectedColor = new Color(Mathf.Clamp01(Mathf.Abs(h - 3f) - 1f), Mathf.Clamp01(2f - Mathf.Abs(h - 2f)), Mathf.Clamp01(2f - Mathf.Abs(h - 4f)));
		foreach (GameObject elem in SceneGame.view.selectedElem)
		{
			Image img = elem.GetComponent<Image>();
			if (img != null)
				img.color = selectedColor;
		}
	}
}
