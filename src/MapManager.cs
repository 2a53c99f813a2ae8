/*
 * Builds one Map per mapPrices entry with Id i + 1, which gives scenes Play1 and Play2, and
 * unlocks only the first.
 */
using System.Collections.Generic;

/// <summary>
/// 赛道管理
/// </summary>
public class MapManager
{
	public static MapManager Instance;

	public List<Map> mapList = new List<Map>();
	public Map currentMap;

	public MapManager()
	{
		Instance = this;
		for (int i = 0; i < GameData.mapPrices.Length; i++)
			mapList.Add(new Map { Id = i + 1, Price = GameData.mapPrices[i], Locked = i > 0 });
		currentMap = mapList[0];
	}
}
