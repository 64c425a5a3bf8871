/// <summary>
/// One row of the event table: an event number at one count, with how it shows and what a click on
/// it does.
/// </summary>
public class EscapeEventData
{
    public int eventNo;         // イベントの番号
    public int eventCount;      // イベントのカウント
    public int eventStatus;     // クリックの種類
    public int idNo;
    public int id2No;
    public int onSe;            // クリックの音
    public int imgNo;
    public int layerNo;
    public float posx;
    public float posy;
    public bool dispFlag;
    public bool actionEventFlag;
    public bool afterFlag;
    public int afterCountNo;
    public bool changeFlag;
    public string[] changeEventArray;
    public string[] changeCountArray;
    public bool changeActionFlag;
    public bool saveRunFlag;
    public bool clearEventFlag;
    public bool nextEventFlag;
    public bool saveFlag;       // 現在のカウントならOn
}
