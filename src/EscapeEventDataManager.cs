using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Holds every row of the event table, read from Resources/EscapeEventData. Each event's current
/// row is the one whose saveFlag is set, or its count 0 row while none is.
/// </summary>
public class EscapeEventDataManager
{
    public List<EscapeEventData> eventDataList = new List<EscapeEventData>();

    // イベントデータの読み込み　1行目は項目名、変更リストは「/」区切り
    public void loadData()
    {
        string[] lines = Resources.Load<TextAsset>("EscapeEventData").text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim() == string.Empty)
            {
                continue;
            }
            string[] c = lines[i].Trim().Split(',');
            EscapeEventData e_data = new EscapeEventData();
            e_data.eventNo = int.Parse(c[0]);
            e_data.eventCount = int.Parse(c[1]);
            e_data.eventStatus = int.Parse(c[2]);
            e_data.idNo = int.Parse(c[3]);
            e_data.id2No = int.Parse(c[4]);
            e_data.onSe = int.Parse(c[5]);
            e_data.imgNo = int.Parse(c[6]);
            e_data.layerNo = int.Parse(c[7]);
            e_data.posx = float.Parse(c[8], CultureInfo.InvariantCulture);
            e_data.posy = float.Parse(c[9], CultureInfo.InvariantCulture);
            e_data.dispFlag = c[10] == "1";
            e_data.actionEventFlag = c[11] == "1";
            e_data.afterFlag = c[12] == "1";
            e_data.afterCountNo = int.Parse(c[13]);
            e_data.changeFlag = c[14] == "1";
            e_data.changeEventArray = c[15].Split('/', System.StringSplitOptions.RemoveEmptyEntries);
            e_data.changeCountArray = c[16].Split('/', System.StringSplitOptions.RemoveEmptyEntries);
            e_data.changeActionFlag = c[17] == "1";
            e_data.saveRunFlag = c[18] == "1";
            e_data.clearEventFlag = c[19] == "1";
            e_data.nextEventFlag = c[20] == "1";
            e_data.saveFlag = c[21] == "1";
            eventDataList.Add(e_data);
        }
    }

    // イベント番号とカウントで検索
    public EscapeEventData getEventDataCount(int event_no, int count_no)
    {
        return eventDataList.Find(e => e.eventNo == event_no && e.eventCount == count_no);
    }

    // 現在のカウントのデータ
    public EscapeEventData getEventDataSaveFlag(int event_no)
    {
        return eventDataList.Find(e => e.eventNo == event_no && e.saveFlag)
            ?? getEventDataCount(event_no, 0);
    }

    // このデータを現在のカウントにする
    public void setEventDataSaveFlag(EscapeEventData e_data)
    {
        foreach (EscapeEventData e in eventDataList)
        {
            if (e.eventNo == e_data.eventNo)
            {
                e.saveFlag = e == e_data;
            }
        }
    }
}
