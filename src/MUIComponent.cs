/*
 * Positions a sprite-based interface element by anchoring it to an edge, corner or centre of the
 * visible view area or the game area, keeping clear of a banner strip at the bottom. Start stores
 * the element's placed position as a base, then OnResize computes the new x and y from the chosen
 * alignment. Cases that anchor only one axis take the other axis from that base. setAligment
 * changes the alignment and repositions at once. Subclasses get the OnInit hook, which runs after
 * the first placement.
 */
using UnityEngine;

public class MUIComponent : MSprite
{
	public enum AligmentType
	{
		NONE = 0,
		LEFT = 1,
		RIGHT = 2,
		BOTTOM = 3,
		TOP = 4,
		CENTER = 5,
		LEFT_CENTER = 6,
		RIGHT_CENTER = 7,
		TOP_LEFT = 8,
		TOP_RIGHT = 9,
		TOP_CENTER = 10,
		BOTTOM_LEFT = 11,
		BOTTOM_LEFT_DEEP = 12,
		BOTTOM_RIGHT = 13,
		BOTTOM_RIGHT_DEEP = 14,
		BOTTOM_CENTER = 15,
		LEFT_GAMEAREA = 16,
		RIGHT_GAMEAREA = 17,
		BOTTOM_VIEWAREA = 18
	}

	/// <summary>
	/// Not read by any of the code below.
	/// </summary>
	private bool once;

	/// <summary>
	/// Lets the element be repositioned while the application is paused, which OnResize otherwise
	/// skips.
	/// </summary>
	public bool onPopup;

	public AligmentType aligment;

	/// <summary>
	/// Offset added after anchoring; it is divided by 100 unless aligmentInUnits is set, so (50,
	/// -20) moves the element 0.5 right and 0.2 down in world units.
	/// </summary>
	public Vector2 aligmentPadding;

	public bool aligmentInUnits;

	public bool centerAtGameArea = true;

	/// <summary>
	/// Infinity marks "no base yet"; OnResize captures the current position in its place if it runs
	/// before Start.
	/// </summary>
	private Vector2 basePosition = new Vector2(float.PositiveInfinity, float.PositiveInfinity);

	public virtual void Start()
	{
		basePosition = new Vector2(x, y);
		// Placement runs before OnInit, so subclass setup sees the aligned position.
		OnResize();
		OnInit();
	}

	protected virtual void OnInit()
	{
	}

	public void setAligment(AligmentType type, Vector2 padding)
	{
		aligment = type;
		aligmentPadding = padding;
		OnResize();
	}

	public void setAligment(AligmentType type)
	{
		aligment = type;
		// This overload clears any earlier padding rather than keeping it.
		aligmentPadding = default(Vector2);
		OnResize();
	}

	public void OnResize()
	{
		if (!MApplication.instance.pause || onPopup)
		{
			if (float.IsInfinity(basePosition.x) || float.IsInfinity(basePosition.y))
			{
				basePosition = new Vector2(x, y);
			}
			// Negated vertical centre of the game area, or of the view area when centerAtGameArea
			// is false, used as y by the centred alignments.
			float centeredY = -(!centerAtGameArea ? MApplication.instance.worldViewArea.center.y : MApplication.instance.worldGameArea.center.y);
			Rect banner = new Rect();
			// Converts the banner's screen size to world units: the world distance between screen
			// (0,0) and (MBanner.width, MBanner.height) gives banner's size. banner.height is then
			// added to bottom anchors so they sit above the banner.
			Vector3 screenCorner = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f));
			Vector3 bannerCorner = Camera.main.ScreenToWorldPoint(new Vector3(MBanner.width, MBanner.height));
			banner.Set(screenCorner.x, screenCorner.y, Mathf.Abs(bannerCorner.x - screenCorner.x), Mathf.Abs(bannerCorner.y - screenCorner.y));
			// Deep bottom corners sit beside the banner rather than above it, so they are kept
			// only in landscape and only when the element fits in the side gap. For a view width
			// of 10 and a banner width of 6, the gap is 2 on each side. An element with
			// width_clear 1.5 and padding 80 needs 2.3, so it falls back. The fallback overwrites
			// aligment, so it stays demoted on later resizes.
			if (!MApplication.instance.isLandscape || width_clear + Mathf.Abs(aligmentPadding.x / (!aligmentInUnits ? 100 : 1)) > (MApplication.instance.worldViewArea.width - banner.width) / 2f)
			{
				if (aligment == AligmentType.BOTTOM_LEFT_DEEP)
				{
					aligment = AligmentType.BOTTOM_LEFT;
				}
				else if (aligment == AligmentType.BOTTOM_RIGHT_DEEP)
				{
					aligment = AligmentType.BOTTOM_RIGHT;
				}
			}
			Vector3 anchor;
			// Every anchor is inset by half of width_clear or height_clear from the chosen
			// boundary, then the scaled padding is added. NONE and unknown values leave x and y
			// unchanged.
			switch (aligment)
			{
			case AligmentType.LEFT:
				anchor = new Vector3(MApplication.instance.worldViewArea.x + width_clear * 0.5f, basePosition.y);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.RIGHT:
				anchor = new Vector3(MApplication.instance.worldViewArea.xMax - width_clear * 0.5f, basePosition.y);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.BOTTOM:
				anchor = new Vector3(basePosition.x, MApplication.instance.worldViewArea.y + banner.height + height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.TOP:
				anchor = new Vector3(basePosition.x, MApplication.instance.worldViewArea.yMax - height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.CENTER:
				// Horizontal centre is taken as world x 0, not the area's centre x.
				anchor = new Vector3(0f, centeredY);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.LEFT_CENTER:
				anchor = new Vector3(MApplication.instance.worldViewArea.x + width_clear * 0.5f, centeredY);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.RIGHT_CENTER:
				anchor = new Vector3(MApplication.instance.worldViewArea.xMax - width_clear * 0.5f, centeredY);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.TOP_CENTER:
				anchor = new Vector3(0f, MApplication.instance.worldViewArea.yMax - height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.BOTTOM_CENTER:
				// Bottom anchors here add banner.height to clear the banner; the DEEP and
				// BOTTOM_VIEWAREA cases omit it and reach the true bottom edge.
				anchor = new Vector3(0f, MApplication.instance.worldViewArea.y + banner.height + height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.BOTTOM_LEFT:
				anchor = new Vector3(MApplication.instance.worldViewArea.x + width_clear * 0.5f, MApplication.instance.worldViewArea.y + banner.height + height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.BOTTOM_RIGHT:
				anchor = new Vector3(MApplication.instance.worldViewArea.xMax - width_clear * 0.5f, MApplication.instance.worldViewArea.y + banner.height + height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.TOP_RIGHT:
				anchor = new Vector3(MApplication.instance.worldViewArea.xMax - width_clear * 0.5f, MApplication.instance.worldViewArea.yMax - height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.TOP_LEFT:
				anchor = new Vector3(MApplication.instance.worldViewArea.x + width_clear * 0.5f, MApplication.instance.worldViewArea.yMax - height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.BOTTOM_LEFT_DEEP:
				anchor = new Vector3(MApplication.instance.worldViewArea.x + width_clear * 0.5f, MApplication.instance.worldViewArea.y + height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.BOTTOM_RIGHT_DEEP:
				anchor = new Vector3(MApplication.instance.worldViewArea.xMax - width_clear * 0.5f, MApplication.instance.worldViewArea.y + height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.LEFT_GAMEAREA:
				// The game-area cases anchor to worldGameArea's side edges instead of the view
				// area's and keep the stored base y.
				anchor = new Vector3(MApplication.instance.worldGameArea.x + width_clear * 0.5f, basePosition.y);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.RIGHT_GAMEAREA:
				anchor = new Vector3(MApplication.instance.worldGameArea.xMax - width_clear * 0.5f, basePosition.y);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			case AligmentType.BOTTOM_VIEWAREA:
				anchor = new Vector3(basePosition.x, MApplication.instance.worldViewArea.y + height_clear * 0.5f);
				x = anchor.x + aligmentPadding.x / (!aligmentInUnits ? 100 : 1);
				y = anchor.y + aligmentPadding.y / (!aligmentInUnits ? 100 : 1);
				break;
			}
		}
	}
}
