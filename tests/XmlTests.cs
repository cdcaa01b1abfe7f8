// XML data: XMLNode path look-ups, and the level documents parsed by ItemInfo, LevelInfo, LevelsInfo.
using System.Xml;
using Xunit;

public class XmlTests
{
	/// <summary>
	/// LoadXml throws on text that is not well-formed.
	/// </summary>
	static XmlDocument doc(string text)
	{
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(text);
		return xml;
	}

	[Fact]
	public void XmlNodeFindsValuesByPath()
	{
		XMLNode level = new XMLNode();
		level["name"] = "forest";
		XMLNodeList levels = new XMLNodeList();
		levels.Push(new XMLNode());
		levels.Push(level);
		XMLNode root = new XMLNode();
		root["levels"] = levels;

		Assert.Same(levels, root.GetNodeList("levels"));
		// A ">" step that is a number picks that entry from a node list, so "levels>1" is the
		// second node pushed.
		Assert.Same(level, root.GetNode("levels>1"));
		Assert.Equal("forest", root.GetValue("levels>1>name"));
		// The first pushed node has no name, so the lookup must give null rather than throw.
		Assert.Null(root.GetValue("levels>0>name"));
	}

	[Fact]
	public void LevelsDocumentGivesBackItsValues()
	{
		LevelsInfo info = new LevelsInfo(doc(
			"<?xml version=\"1.0\"?><game><levels>" +
			"<level><item x=\"1\" y=\"2\" level=\"3\" rows=\"4\" cols=\"5\"/><item x=\"6\"/></level>" +
			"<level/>" +
			"</levels></game>"));

		// An empty level element still counts as a level, with no items.
		Assert.Equal(2, info.levels.Count);
		Assert.Equal(2, info.levels[0].items.Count);
		Assert.Empty(info.levels[1].items);
		ItemInfo item = info.levels[0].items[0];
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { item.x, item.y, item.level, item.rows, item.cols });
		item = info.levels[0].items[1];
		// Attributes left out of an item read as 0.
		Assert.Equal(new[] { 6, 0, 0, 0, 0 }, new[] { item.x, item.y, item.level, item.rows, item.cols });
	}
}
