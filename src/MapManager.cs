/*
 * Creates 80 maps once, each from its index, and selects the first as currentMap, whose times and
 * levels the race code reads and writes.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapManager
{
    public static MapManager Instance;

    public List<Map> mapList = new List<Map>();

    public Map currentMap;

    public MapManager()
    {
        Instance = this;
        for (int i = 0; i < 80; i++)
        {
            Map map = new Map(i);
            mapList.Add(map);
        }
        currentMap = mapList[0];
    }
}
