/*
 * Builds the full list of level definitions by parsing each child element of a fixed nested node
 * as a LevelInfo.
 */
using System.Collections.Generic;
using System.Xml;

public class LevelsInfo : XmlInfo
{
	public List<LevelInfo> levels;

	public LevelsInfo()
	{
	}

	public LevelsInfo(string assetName)
		: base(assetName)
	{
	}

	public LevelsInfo(XmlDocument xml)
		: base(xml)
	{
	}

	public override void Parse(XmlNode xml)
	{
		base.Parse(xml);
		// A new list replaces the old one, so calling Parse twice never duplicates entries.
		levels = new List<LevelInfo>();
		// Requires the node's second child to have a first child; its children, in document order,
		// become the levels.
		XmlNodeList childNodes = xml.ChildNodes.Item(1).ChildNodes.Item(0)
			.ChildNodes;
		foreach (XmlNode item in childNodes)
		{
			LevelInfo levelInfo = new LevelInfo();
			levelInfo.Parse(item);
			levels.Add(levelInfo);
		}
	}
}
