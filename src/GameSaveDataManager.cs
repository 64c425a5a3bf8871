using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The save: each event's current count, each item's status and the track playing. modSaveData
/// takes the current progress into it, saveData writes it to savedata.csv in the save folder, and
/// loadData reads it back when the game starts.
/// </summary>
public class GameSaveDataManager
{
    private EscapeEventDataManager escapeEventDataManager;
    private EscapeItemDataManager escapeItemDataManager;

    public int nowBgmNo;    // 再生中のBGM　0なら無し
    private Dictionary<int, int> eventCounts = new Dictionary<int, int>();
    private Dictionary<int, int> itemStatuses = new Dictionary<int, int>();

    public string savePath => Path.Combine(Application.persistentDataPath, "savedata.csv");

    public GameSaveDataManager(EscapeEventDataManager eventDataManager, EscapeItemDataManager itemDataManager)
    {
        escapeEventDataManager = eventDataManager;
        escapeItemDataManager = itemDataManager;
    }

    public void modSaveNowBgmNo(int bgm_no)
    {
        nowBgmNo = bgm_no;
    }

    // 現在の進行をセーブデータに反映
    public void modSaveData()
    {
        foreach (EscapeEventData e_data in escapeEventDataManager.eventDataList)
        {
            eventCounts[e_data.eventNo] = escapeEventDataManager.getEventDataSaveFlag(e_data.eventNo).eventCount;
        }
        foreach (EscapeItemData item in escapeItemDataManager.itemDataList)
        {
            itemStatuses[item.itemNo] = item.itemStatus;
        }
    }

    // ファイルに書き込む　行は「bgm,番号」「event,番号,カウント」「item,番号,状態」
    public void saveData()
    {
        List<string> lines = new List<string> { "bgm," + nowBgmNo };
        foreach (KeyValuePair<int, int> e in eventCounts)
        {
            lines.Add("event," + e.Key + "," + e.Value);
        }
        foreach (KeyValuePair<int, int> i in itemStatuses)
        {
            lines.Add("item," + i.Key + "," + i.Value);
        }
        File.WriteAllLines(savePath, lines);
    }

    // セーブがあれば読み込んで進行に戻す
    public void loadData()
    {
        if (!File.Exists(savePath))
        {
            return;
        }
        foreach (string line in File.ReadAllLines(savePath))
        {
            string[] c = line.Split(',');
            if (c[0] == "bgm")
            {
                nowBgmNo = int.Parse(c[1]);
            }
            else if (c[0] == "event")
            {
                eventCounts[int.Parse(c[1])] = int.Parse(c[2]);
                escapeEventDataManager.setEventDataSaveFlag(escapeEventDataManager.getEventDataCount(int.Parse(c[1]), int.Parse(c[2])));
            }
            else if (c[0] == "item")
            {
                itemStatuses[int.Parse(c[1])] = int.Parse(c[2]);
                escapeItemDataManager.getItemData(int.Parse(c[1])).itemStatus = int.Parse(c[2]);
            }
        }
    }
}
