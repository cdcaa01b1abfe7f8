/*
 * A 0..1 slider: the object's sprite is the track and its child "knob" the knob. Dragging the
 * pointer along the track sets value from the pointer's x and calls onUpdate.
 */
using UnityEngine;

public class MSlider : MonoBehaviour
{
	public delegate void Func(MSlider target);

	public Func onUpdate;

	private float _value;

	/// <summary>
	/// 0 at the track's left end, 1 at its right end; setting it moves the knob.
	/// </summary>
	public float value
	{
		get { return _value; }
		set
		{
			_value = Mathf.Clamp01(value);
			Transform knob = transform.Find("knob");
			Renderer track = GetComponent<Renderer>();
			if (knob != null && track != null)
			{
				Vector3 p = knob.position;
				p.x = Mathf.Lerp(track.bounds.min.x, track.bounds.max.x, _value);
				knob.position = p;
			}
		}
	}

	/// <summary>
	/// The value shown at start; set at once, so it holds whichever Start runs first.
	/// </summary>
	public float DefaultValue
	{
		get { return _value; }
		set { this.value = value; }
	}

	void OnMouseDrag()
	{
		Bounds track = GetComponent<Renderer>().bounds;
		float px = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
		value = Mathf.InverseLerp(track.min.x, track.max.x, px);
		if (onUpdate != null)
		{
			onUpdate(this);
		}
	}
}
