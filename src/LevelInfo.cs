/*
 * One level read from an XML element: each child element is one of its items.
 */
using System.Collections.Generic;
using System.Xml;

public class LevelInfo : XmlInfo
{
	public List<ItemInfo> items;

	public override void Parse(XmlNode xml)
	{
		base.Parse(xml);
		items = new List<ItemInfo>();
		foreach (XmlNode node in xml.ChildNodes)
		{
			if (node is XmlElement)
			{
				ItemInfo item = new ItemInfo();
				item.Parse(node);
				items.Add(item);
			}
		}
	}
}
