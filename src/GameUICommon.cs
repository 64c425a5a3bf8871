using UnityEngine;

/// <summary>
/// The game screen: whether an action runs, the map and person view shown, the event sprites, the
/// items held and the fade view.
/// </summary>
public class GameUICommon : MonoBehaviour
{
    public static GameUICommon g_instance;

    public int gameStatus;      // 0 待機　1 アクション中

    public GameObject nowMapObj;
    public GameObject nowPersonObj;     // 人物が表示されていなければnull

    public Sprite[] eventSprites;
    public Sprite[] eventSprites2;
    public Sprite[] eventSprites3;

    public GameObject fadeView;

    void Awake()
    {
        g_instance = this;
    }

    // アイテム取得
    public void itemGet(EscapeItemData item)
    {
        item.itemStatus = 1;
    }

    // 2値の判定　所持していればtrue　何も変えない
    public bool itemOwnCheck(int item_no)
    {
        return MyAppCommon.m_instance.escapeItemDataManager.getItemData(item_no).itemStatus == 1;
    }

    // 3値の判定　所持していればtrueで使用済にする
    public bool itemOwnJudge(int item_no)
    {
        EscapeItemData item = MyAppCommon.m_instance.escapeItemDataManager.getItemData(item_no);
        if (item.itemStatus != 1)
        {
            return false;
        }
        item.itemStatus = 2;
        return true;
    }

    public void fadeViewAction(int fade_no)
    {
        fadeView.GetComponent<Animator>().SetInteger("NowAct", fade_no);
    }
}
