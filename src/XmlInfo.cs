/*
 * Base of the XML data classes: takes a document, given or loaded from a text asset, and hands
 * it to Parse, which each subclass overrides to read its own values.
 */
using System.Xml;
using UnityEngine;

public class XmlInfo
{
	public XmlInfo()
	{
	}

	public XmlInfo(string assetName)
	{
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(Resources.Load<TextAsset>(assetName).text);
		Parse(xml);
	}

	public XmlInfo(XmlDocument xml)
	{
		Parse(xml);
	}

	public virtual void Parse(XmlNode xml)
	{
	}

	// An absent attribute (null) or a value that is no number gives 0.
	protected int ParseInt(XmlNode node)
	{
		int value = 0;
		if (node != null)
			int.TryParse(node.Value, out value);
		return value;
	}
}
