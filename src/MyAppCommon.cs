using UnityEngine;

/// <summary>
/// The game's lasting object. On Awake it creates the managers, loads the event table and reads
/// the save back; on Start the saved track plays again.
/// </summary>
public class MyAppCommon : MonoBehaviour
{
    public static MyAppCommon m_instance;

    public EscapeEventDataManager escapeEventDataManager;
    public EscapeItemDataManager escapeItemDataManager;
    public GameSaveDataManager gameSaveDataManager;

    public int nowMapNo;    // 表示中のマップの番号

    void Awake()
    {
        m_instance = this;

        escapeEventDataManager = new EscapeEventDataManager();
        escapeEventDataManager.loadData();
        escapeItemDataManager = new EscapeItemDataManager();
        gameSaveDataManager = new GameSaveDataManager(escapeEventDataManager, escapeItemDataManager);
        gameSaveDataManager.loadData();
    }

    void Start()
    {
        MyAudioPlayManager.m_instance.playBackMusic(gameSaveDataManager.nowBgmNo);
    }
}
