/*
 * Base of a scene script: Start runs InitGui (scripts that declare their own Start hide it and call
 * InitGui themselves), the back key runs OnBackClick, getButton/getSound/getSlider find a named
 * object's component, resize sets the camera size and realigns the interface.
 */
using System.Linq;
using UnityEngine;

public class MScene : MonoBehaviour
{
	/// <summary>
	/// The scene's background object.
	/// </summary>
	public GameObject back;

	void Start()
	{
		InitGui();
	}

	protected virtual void InitGui()
	{
	}

	// LateUpdate because no scene script declares it (dummy, Test and three games declare Update,
	// which would hide the base's); it runs at Time.timeScale 0 too, so back also closes the pause.
	void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackClick();
		}
	}

	protected virtual void OnBackClick()
	{
	}

	protected MButton getButton(string name)
	{
		return find<MButton>(name);
	}

	protected MSound getSound(string name)
	{
		return find<MSound>(name);
	}

	protected MSlider getSlider(string name)
	{
		return find<MSlider>(name);
	}

	// The named object: an active one anywhere, else a child of the scene object (inactive too).
	T find<T>(string name) where T : Component
	{
		GameObject obj = GameObject.Find(name);
		if (obj == null)
		{
			Transform t = transform.Find(name);
			obj = t != null ? t.gameObject : null;
		}
		return obj != null ? obj.GetComponent<T>() : null;
	}

	/// <summary>
	/// Orders the scene object's renderers by depth: the farthest (largest z) lowest, equal depths
	/// in hierarchy order, so text and sprites draw as they are stacked.
	/// </summary>
	protected void distribToLayer()
	{
		Renderer[] rs = GetComponentsInChildren<Renderer>(true).OrderByDescending(r => r.transform.position.z).ToArray();
		for (int i = 0; i < rs.Length; i++)
		{
			rs[i].sortingOrder = i;
		}
	}

	public void resize(float size)
	{
		Camera.main.orthographicSize = size;
		OnResize();
	}

	protected virtual void OnResize()
	{
		foreach (MUIComponent c in FindObjectsOfType<MUIComponent>())
		{
			c.OnResize();
		}
	}
}
