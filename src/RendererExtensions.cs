/*
 * Tells whether a renderer can be seen by an orthographic camera: its bounds overlap the
 * camera's view rectangle.
 */
using UnityEngine;

public static class RendererExtensions
{
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		Vector3 c = camera.transform.position;
		float h = camera.orthographicSize;
		float w = h * camera.aspect;
		Bounds b = renderer.bounds;
		return b.max.x > c.x - w && b.min.x < c.x + w && b.max.y > c.y - h && b.min.y < c.y + h;
	}
}
