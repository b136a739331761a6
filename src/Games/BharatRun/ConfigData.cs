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
	/// (each obstacle type in them, Base64 in the config) are decoded in place.
	/// </summary>
	public static void SetLevelsConfig(string levelsJson)
	{
		levelsConfig = JsonUtility.FromJson<LevelsConfig>(levelsJson);
		laneConfigMap = new Dictionary<string, LaneConfig>();
		for (int i = 0; i < levelsConfig.lanesConfig.Count; i++)
		{
			LaneConfig laneConfig = levelsConfig.lanesConfig[i];
			laneConfigMap.Add(laneConfig.laneMode, laneConfig);
			foreach (ObstaclePattern obstaclePattern in laneConfig.obstaclePatterns)
			{
				for (int j = 0; j < obstaclePattern.pattern.Count; j++)
				{
					string currentData = obstaclePattern.pattern[j];
					obstaclePattern.pattern[j] = XmlParse.DecodeFromBase64(currentData);
				}
			}
		}
	}

	/// <summary>
	/// One of the mode's patterns, picked at random. Returns null before SetLevelsConfig runs or
	/// for an unknown mode. The list returned is the stored one, not a copy.
	/// </summary>
	public static List<string> GetObstaclesPattern(string laneMode)
	{
		if (laneConfigMap != null && laneConfigMap.ContainsKey(laneMode))
		{
			List<ObstaclePattern> patterns = laneConfigMap[laneMode].obstaclePatterns;
			return patterns[Random.Range(0, patterns.Count)].pattern;
		}
		return null;
	}
}
