/*
 * The one application object, made on first use and kept for the whole run: the saved profile,
 * the score and level in play, the pause flag, and the view in pixels and in world units.
 */
using UnityEngine;

public class MApplication
{
	private static MApplication _instance;

	public static MApplication instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MApplication();
			}
			return _instance;
		}
	}

	public BaseProfile profile = new BaseProfile();

	public int CurScore;

	public int currentLevel;

	public bool pause;

	/// <summary>
	/// Level tiles show stars (Levels lifts them a little for it).
	/// </summary>
	public bool useStars = true;

	private MApplication()
	{
	}

	public bool isLandscape
	{
		get { return Screen.width > Screen.height; }
	}

	public Rect viewArea
	{
		get { return new Rect(0, 0, Screen.width, Screen.height); }
	}

	/// <summary>
	/// What the main camera sees, in world units.
	/// </summary>
	public Rect worldViewArea
	{
		get
		{
			Camera cam = Camera.main;
			if (cam == null)
			{
				return new Rect();
			}
			Vector3 min = cam.ViewportToWorldPoint(new Vector3(0, 0));
			Vector3 max = cam.ViewportToWorldPoint(new Vector3(1, 1));
			return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
		}
	}

	/// <summary>
	/// The area the game lays out in: the whole view (no border is kept).
	/// </summary>
	public Rect worldGameArea
	{
		get { return worldViewArea; }
	}
}
