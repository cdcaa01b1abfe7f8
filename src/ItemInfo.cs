/*
 * Holds one item definition read from an XML element: its integer x and y position, level, and
 * grid rows and cols. These are exposed read-only and filled only by Parse.
 */
using System.Xml;

public class ItemInfo : XmlInfo
{
	private int _x;

	private int _y;

	private int _level;

	private int _rows;

	private int _cols;

	public int x
	{
		get
		{
			return _x;
		}
	}

	public int y
	{
		get
		{
			return _y;
		}
	}

	public int level
	{
		get
		{
			return _level;
		}
	}

	public int rows
	{
		get
		{
			return _rows;
		}
	}

	public int cols
	{
		get
		{
			return _cols;
		}
	}

	public ItemInfo()
	{
	}

	public ItemInfo(string assetName)
		: base(assetName)
	{
	}

	public ItemInfo(XmlDocument xml)
		: base(xml)
	{
	}

	public override void Parse(XmlNode xml)
	{
		// The base parse runs first, then each attribute is read by name through ParseInt; an
		// absent attribute reaches ParseInt as null.
		base.Parse(xml);
		_x = ParseInt(xml.Attributes.GetNamedItem("x"));
		_y = ParseInt(xml.Attributes.GetNamedItem("y"));
		_level = ParseInt(xml.Attributes.GetNamedItem("level"));
		_rows = ParseInt(xml.Attributes.GetNamedItem("rows"));
		_cols = ParseInt(xml.Attributes.GetNamedItem("cols"));
	}
}
