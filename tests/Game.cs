using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, as in the engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, on an event table and a save folder of the test's own.
public static class Game
{
    // eventNo,eventCount,eventStatus,idNo,id2No,onSe,imgNo,layerNo,posx,posy,dispFlag,actionEventFlag,afterFlag,
    // afterCountNo,changeFlag,changeEventArray,changeCountArray,changeActionFlag,saveRunFlag,clearEventFlag,nextEventFlag,saveFlag
    public static void start(Dictionary<string, int[]> scenes, int[] animated, params string[] rows)
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, "EscapeEventData.csv"), "header\n" + string.Join("\n", rows));
        Environment.SetEnvironmentVariable("UNITY_RESOURCES_PATH", folder);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
        ExampleGame.scenes = scenes;
        ExampleGame.animatedEvents = new HashSet<int>(animated);
        ExampleGame.startGame(scenes.Keys.First());
        AudioSource.played.Clear();
    }

    public static GameObject obj(int event_no)
    {
        return ExampleGame.shownEvents().Find(o => o.GetComponent<EventSpriteCommon>().myEventNo == event_no);
    }

    public static int count(int event_no)
    {
        return MyAppCommon.m_instance.escapeEventDataManager.getEventDataSaveFlag(event_no).eventCount;
    }

    public static string saved()
    {
        return File.ReadAllText(MyAppCommon.m_instance.gameSaveDataManager.savePath);
    }
}
