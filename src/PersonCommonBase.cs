using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On a person view's root, a scene loaded over the map. While it is open the map's events take no
/// clicks.
/// </summary>
public class PersonCommonBase : MonoBehaviour
{
    public List<GameObject> eventList = new List<GameObject>();

    void Start()
    {
        GameUICommon gameUICommon = GameUICommon.g_instance;
        gameUICommon.nowPersonObj = gameObject;

        foreach (GameObject o in gameUICommon.nowMapObj.GetComponent<MapCommonBase>().eventList)
        {
            o.GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    // 人物を閉じてマップのイベントのコリジョンを戻す
    public void closePersonView()
    {
        GameUICommon gameUICommon = GameUICommon.g_instance;
        gameUICommon.nowPersonObj = null;

        EscapeEventDataManager escapeEventDataManager = MyAppCommon.m_instance.escapeEventDataManager;
        foreach (GameObject o in gameUICommon.nowMapObj.GetComponent<MapCommonBase>().eventList)
        {
            int status = escapeEventDataManager.getEventDataSaveFlag(o.GetComponent<EventSpriteCommon>().myEventNo).eventStatus;
            o.GetComponent<BoxCollider2D>().enabled = status != 0 && status != 7 && status != 9;
        }

        Destroy(gameObject);
    }
}
