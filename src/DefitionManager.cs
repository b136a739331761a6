using UnityEngine;

/// <summary>
/// Definition sheets: Resources/&lt;sheet&gt; holds one "key,value" line per entry.
/// </summary>
public static class DefitionManager
{
	public static int GetInt(string sheet, string key)
	{
		foreach (string line in Resources.Load<TextAsset>(sheet).text.Split('\n'))
		{
			string[] cells = line.Trim().Split(',');
			if (cells[0] == key)
			{
				return int.Parse(cells[1]);
			}
		}
		throw new System.Collections.Generic.KeyNotFoundException(sheet + "." + key);
	}
}
