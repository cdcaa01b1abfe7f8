/*
 * Position, size and alpha of the object's sprite as plain properties over its transform and
 * renderer (alpha over its UI Image too, where it has one). Sizes are in world units; an object
 * without a renderer has size 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSprite : MonoBehaviour
{
	public float x
	{
		get { return transform.position.x; }
		set { Vector3 p = transform.position; p.x = value; transform.position = p; }
	}

	public float y
	{
		get { return transform.position.y; }
		set { Vector3 p = transform.position; p.y = value; transform.position = p; }
	}

	/// <summary>
	/// Size on screen: the renderer's bounds, so scale (and rotation) count.
	/// </summary>
	public float width
	{
		get { return bounds.x; }
	}

	public float height
	{
		get { return bounds.y; }
	}

	/// <summary>
	/// The sprite's own size times its scale, not grown by rotation: what alignment insets by.
	/// </summary>
	public float width_clear
	{
		get { return clear.x; }
	}

	public float height_clear
	{
		get { return clear.y; }
	}

	public float scaleX
	{
		get { return transform.localScale.x; }
		set { Vector3 s = transform.localScale; s.x = value; transform.localScale = s; }
	}

	public float scaleY
	{
		get { return transform.localScale.y; }
		set { Vector3 s = transform.localScale; s.y = value; transform.localScale = s; }
	}

	public float alpha
	{
		get
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			Image img = GetComponent<Image>();
			return sr != null ? sr.color.a : img != null ? img.color.a : 1;
		}
		set
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (sr != null)
			{
				Color c = sr.color;
				c.a = value;
				sr.color = c;
			}
			Image img = GetComponent<Image>();
			if (img != null)
			{
				Color c = img.color;
				c.a = value;
				img.color = c;
			}
		}
	}

	Vector3 bounds
	{
		get
		{
			Renderer r = GetComponent<Renderer>();
			return r != null ? r.bounds.size : Vector3.zero;
		}
	}

	Vector3 clear
	{
		get
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (sr == null || sr.sprite == null)
			{
				return bounds;
			}
			Vector3 size = sr.sprite.bounds.size;
			Vector3 scale = transform.lossyScale;
			return new Vector3(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y));
		}
	}
}
