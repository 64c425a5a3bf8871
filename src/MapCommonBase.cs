using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On a map's root. When the map starts it becomes the map shown and removes the one it replaces.
/// </summary>
public class MapCommonBase : MonoBehaviour
{
    public int mapNo;

    public List<GameObject> eventList = new List<GameObject>();

    public string countEventStr = string.Empty;     // 何ファインダーの入力

    public EventSpriteCommon checkEventSprite;      // 最後にクリックされたイベント

    void Start()
    {
        GameUICommon gameUICommon = GameUICommon.g_instance;
        if (gameUICommon.nowMapObj != null)
        {
            Destroy(gameUICommon.nowMapObj);
        }
        gameUICommon.nowMapObj = gameObject;
        MyAppCommon.m_instance.nowMapNo = mapNo;
    }
}
