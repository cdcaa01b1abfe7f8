/*
 * Gives the game's texts by key, read once from Resources/localization ("key=text" lines, one
 * language). A key with no text gives the key itself.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static Dictionary<string, string> texts;

	public static string getText(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			TextAsset asset = Resources.Load<TextAsset>("localization");
			if (asset != null)
			{
				foreach (string line in asset.text.Split('\n'))
				{
					int i = line.IndexOf('=');
					if (i > 0)
						texts[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
				}
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
