/*
 * A sprite button: pointer down calls onDown, pointer up calls onClick, only while enabled.
 * enable = false dims it to half alpha and turns its collider off.
 */
using UnityEngine;

public class MButton : MUIComponent
{
	public delegate void Func(MButton target);

	public Func onClick;

	public Func onDown;

	private bool _enable = true;

	public bool enable
	{
		get { return _enable; }
		set
		{
			_enable = value;
			alpha = value ? 1 : 0.5f;
			Collider2D c = GetComponent<Collider2D>();
			if (c != null)
			{
				c.enabled = value;
			}
		}
	}

	void OnMouseDown()
	{
		if (_enable && onDown != null)
		{
			onDown(this);
		}
	}

	void OnMouseUp()
	{
		if (_enable && onClick != null)
		{
			onClick(this);
		}
	}
}
