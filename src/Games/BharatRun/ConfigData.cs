using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Games.BharatRun;

public class ConfigData
{
	private static Dictionary<string, LaneConfig> laneConfigMap;

	public static LevelsConfig levelsConfig;

	/// <summary>
	/// Calling this again replaces the lookup. A repeated mode makes Dictionary.Add throw. Patterns
	/// are Base64-decoded in place.
	/// </summary>
	public static void SetLevelsConfig(string levelsJson)
	{
		levelsConfig = JsonUtility.FromJson<LevelsConfig>(levelsJson);
		laneConfigMap = new Dictionary<string, LaneConfig>();
		for (int i = 0; i < levelsConfig.lanes.Length; i++)
		{
			LaneConfig laneConfig = levelsConfig.lanes[i];
			laneConfigMap.Add(laneConfig.mode, laneConfig);
			for (int j = 0; j < laneConfig.obstaclePattern.Count; j++)
			{
				string currentData = laneConfig.obstaclePattern[j];
				laneConfig.obstaclePattern[j] = XmlParse.DecodeFromBase64(currentData);
			}
		}
	}

	/// <summary>
	/// Returns null before SetLevelsConfig runs or for an unknown mode. The list returned is the
	/// stored one, not a copy.
	/// </summary>
	public static List<string> GetObstaclesPattern(string laneMode)
	{
		if (laneConfigMap != null && laneConfigMap.ContainsKey(laneMode))
		{
			return laneConfigMap[laneMode].obstaclePattern;
		}
		return null;
	}
}
