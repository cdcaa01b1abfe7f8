/*
 * Swaps a sprite that is loaded from Resources and rebuilds its PolygonCollider2D, so the physics
 * outline follows the new image. Each overload does nothing unless the sprite loads and the object
 * already has a polygon collider. The objects are found by name or passed in directly.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ChangePolygon {
	public static void newPolygon (string name, string trace) {
		if (Resources.Load<Sprite> (trace) != null && GameObject.Find (name).GetComponent<PolygonCollider2D> () != null) {
			// Destroy is deferred to the end of the frame. The old collider therefore stays for
			// the rest of this frame next to the new one.
			GameObject.Destroy (GameObject.Find (name).GetComponent<PolygonCollider2D> ());
			GameObject.Find (name).GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (trace);
			// A freshly added PolygonCollider2D builds its outline from the sprite that is current
			// at that moment, which is why the sprite is set first.
			GameObject.Find (name).AddComponent<PolygonCollider2D> ();
		}
	}
	public static void newPolygon (GameObject go, string trace) {
		if (Resources.Load<Sprite>(trace) != null && go.GetComponent<PolygonCollider2D> () != null) {
			GameObject.Destroy (go.GetComponent<PolygonCollider2D> ());
			go.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (trace);
			go.AddComponent <PolygonCollider2D>();
		}
	}
	public static void newPolygon (string name, string trace, string trace2) {
		if (Resources.Load<Sprite>(trace) != null && GameObject.Find(name).GetComponent<PolygonCollider2D> () != null) {
			GameObject.Destroy (GameObject.Find(name).GetComponent<PolygonCollider2D> ());
			GameObject.Find (name).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (trace);
			GameObject.Find (name).AddComponent<PolygonCollider2D>();
			// The collider keeps the outline of trace, while the visible sprite becomes trace2.
			GameObject.Find (name).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> (trace2);
		}
	}
}
