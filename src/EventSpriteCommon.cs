/*
 * Runs one clickable event sprite: Awake loads its saved event record and draws it, and
 * OnMouseDown dispatches on the record's eventStatus to play sounds, grant or test items, open
 * additive scenes or advance progress. Progress goes through actionCheck to either startAction,
 * which marks GameUICommon.gameStatus busy and ends at once, after a coroutine delay or when an
 * end method is called, or checkCommon at once. Both lead to changeEventProgress, which saves new
 * records for this and other events and redraws their sprites, and nextCommon, which saves the
 * game, checks map puzzles, changes scenes and can chain further clicks. While gameStatus is 1,
 * clicks on events other than status 7 are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EventSpriteCommon : MonoBehaviour
{
    // 共通
    private MyAppCommon myAppCommon;

    /// <summary>
    /// Cached from the MyAppCommon singleton in Awake; the methods below use them without null
    /// checks, so Awake must have run first.
    /// </summary>
    private EscapeEventDataManager escapeEventDataManager;
    private EscapeItemDataManager escapeItemDataManager;
    private GameSaveDataManager gameSaveDataManager;
    private MyAudioPlayManager myAudioPlayManager;

    /// <summary>
    /// Key into the event save data, read in Awake, so this serialized public field must hold its
    /// value before the object wakes. Other sprites find this one by comparing it while walking map
    /// and person event lists.
    /// </summary>
    public int myEventNo;   // イベントの番号

    /// <summary>
    /// Holds the record as it was at Awake or at the last click. changeEventProgress saves a
    /// replacement record but never reassigns this field, so nextCommon and the delayed calls still
    /// act on the record that was current when the click began.
    /// </summary>
    public EscapeEventData event_data;   //  イベントの共通データ

    /// <summary>
    /// Read on the sprite being redrawn in changeEventSprite: while a person view is open, only
    /// sprites with a non-zero value keep their collider enabled.
    /// </summary>
    public int mapOrPerson;  // 0なら現在のマップアイテム　1なら現在の人数のアイテム

    void Awake()
    {
        // Awake relies on MyAppCommon.m_instance, MyAudioPlayManager.m_instance and, inside
        // changeEventSprite, GameUICommon.g_instance already being assigned when this object
        // wakes; if any is null these lines throw NullReferenceException.
        myAppCommon = MyAppCommon.m_instance;

        escapeEventDataManager = myAppCommon.escapeEventDataManager;
        escapeItemDataManager = myAppCommon.escapeItemDataManager;

        gameSaveDataManager = myAppCommon.gameSaveDataManager;

        myAudioPlayManager = MyAudioPlayManager.m_instance;

        // Reading the saved record and drawing it at once means a sprite loaded with a new scene
        // shows whatever state changeEventProgress saved for it while its object was not in any
        // list.
        event_data = escapeEventDataManager.getEventDataSaveFlag(myEventNo); // セーブデータを取得して
        changeEventSprite(event_data, gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity sends this on a click only while an enabled collider is present, so events drawn with
    /// status 0, 7 or 9 (collider off) run it only when code calls it directly, as startAction,
    /// nextCommon and the nextEventFlag chain do.
    /// </summary>
    public void OnMouseDown()
    {
        GameUICommon gameUICommon = GameUICommon.g_instance;

        // Re-read on every click because earlier progress may have saved a new count for this
        // event since Awake.
        event_data = escapeEventDataManager.getEventDataSaveFlag(myEventNo); // セーブデータを取得して

        // Mapctrの取得
        MapCommonBase mapCommonBase = gameUICommon.nowMapObj.GetComponent<MapCommonBase>();
        // Registered before the busy check below, so the map records this sprite even when the
        // click is then ignored.
        mapCommonBase.checkEventSprite = this;     // マップにチェックするスプライトを設定


        // gameStatus 1 means an action is running. Clicks are dropped then, except status 7, which
        // lets chained calls made during an action still go through. Example: status 1 with
        // gameStatus 1 returns here; status 7 with gameStatus 1 continues.
        if (event_data.eventStatus != 7 && gameUICommon.gameStatus!=0)
            return;

        // 0　何もアクションしない
        if (event_data.eventStatus == 0)
        {
        }
        // 1　7　9　アクションチェック
        else if (event_data.eventStatus == 1
                 || event_data.eventStatus == 7
                 || event_data.eventStatus == 9)
        {
            // オンマウスした音
            myAudioPlayManager.playSe(event_data.onSe);

            // Statuses 1, 7, 9 and 2 share the progress path; for status 2 the map scene itself is
            // loaded later, in nextCommon.
            actionCheck();
        }
        // 2　シーン移動(Map)
        else if (event_data.eventStatus == 2)
        {
            // オンマウスした音
            myAudioPlayManager.playSe(event_data.onSe);

            actionCheck();
        }
        // 3 アイテム獲得
        else if (event_data.eventStatus == 3)
        {
            // オンマウスした音
            if (event_data.onSe == 1)
            {
                // An onSe of 1 is swapped for menu sound 3; any other value is played as an
                // ordinary sound effect.
                myAudioPlayManager.playMenuSe(3);   // アイテム取得の音
            }
            else
            {
                myAudioPlayManager.playSe(event_data.onSe);
            }

            // The item is looked up by idNo and handed to the UI before progress runs, so it is
            // granted even when the action that follows takes time.
            EscapeItemData escapeItemData = escapeItemDataManager.getItemData(event_data.idNo);

            gameUICommon.itemGet(escapeItemData);

            actionCheck();
        }
        // 4 アイテム所持判定
        else if (event_data.eventStatus == 4)
        {
            // 2値の場合---此の場合はセーブ無で判定する
            if (event_data.id2No == 1)
            {
                // id2No 1 selects itemOwnCheck and any other value selects itemOwnJudge. When the
                // chosen test fails, neither the sound nor progress runs, so the click has no
                // effect.
                if (gameUICommon.itemOwnCheck(event_data.idNo))
                {
                    // オンマウスした音
                    myAudioPlayManager.playSe(event_data.onSe);
                    actionCheck();
                }
            }
            else // 3値の場合---此の場合はセーブ有で判定する
            {
                if (gameUICommon.itemOwnJudge(event_data.idNo))
                {
                    // オンマウスした音
                    myAudioPlayManager.playSe(event_data.onSe);
                    actionCheck();
                }
            }
        }
        // 5　別シーン(Person)
        else if (event_data.eventStatus == 5)
        {
            // オンマウスした音
            myAudioPlayManager.playSe(event_data.onSe);
            actionCheck();

            // Example: idNo 3 loads "Person3Scene" on top of the current scenes, after actionCheck
            // has already applied progress or started the action.
            string scene_name = "Person" + event_data.idNo.ToString() + "Scene";

            SceneManager.LoadScene(scene_name, LoadSceneMode.Additive);
        }
        // 6　何ファインダーアイテム取得
        else if (event_data.eventStatus == 6)
        {
            // オンマウスした音
            myAudioPlayManager.playSe(event_data.onSe);

            actionCheck();
        }
        // 8　セリフ表示
        else if (event_data.eventStatus == 8)
        {
            // オンマウスした音
            myAudioPlayManager.playSe(event_data.onSe);

            actionCheck();
        }
        // 10　セリフ表示
        else if (event_data.eventStatus == 10)
        {
            // オンマウスした音
            myAudioPlayManager.playSe(event_data.onSe);

            // Status 10 plays the sound and shows the message scene only; it never calls
            // actionCheck, so the event's saved state does not advance.
            SceneManager.LoadScene("MessageScene", LoadSceneMode.Additive);
        }
        // 11　アイテム所持(有)判定／無ならセリフ表示
        else if (event_data.eventStatus == 11)
        {
            // Status 11 advances only while the item is owned; otherwise it shows the message
            // scene as status 10 does, without changing progress.
            if (gameUICommon.itemOwnJudge(event_data.idNo))
            {
                // オンマウスした音
                myAudioPlayManager.playSe(event_data.onSe);
                actionCheck();
            }
            else
            {
                // オンマウスした音
                myAudioPlayManager.playSe(event_data.onSe);

                SceneManager.LoadScene("MessageScene", LoadSceneMode.Additive);
            }
        }
    }

    // 共通イベントチェック
    public void actionCheck()
    {
        // actionEventFlag chooses between a timed action, where progress waits until the action
        // ends, and applying progress and the follow-up steps immediately.
        if (event_data.actionEventFlag)
        {
            startAction();
        }
        else
        {
            checkCommon();
        }
    }


    /// <summary>
    /// WaitForSeconds uses scaled time. If this GameObject is deactivated or destroyed during the
    /// wait, Unity stops the coroutine, so the end call never runs and gameStatus stays 1.
    /// </summary>
    IEnumerator DelayMethodAll(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        endActionNormalWithChangeEvent();
    }

    /// <summary>
    /// DelayMethod1 and DelayMethod2 split the two halves of endActionNormalWithChangeEvent, so the
    /// record change and the end of the action can land at different moments.
    /// </summary>
    IEnumerator DelayMethod1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        changeEventProgress();
    }

    IEnumerator DelayMethod2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        endActionNormal();
    }



    /// <summary>
    /// Each branch is keyed on eventNo plus the current eventCount and finishes in one of three
    /// ways: through endActionNormalWithChangeEvent now, through a coroutine later, or by only
    /// setting the Animator's NowAct to 2. The last kind calls no end method here, so gameStatus
    /// stays 1 until something calls endActionNormal or endActionNormalWithChangeEvent; the same
    /// holds when no branch matches.
    /// </summary>
    private void startAction()
    {
        GameUICommon gameUICommon = GameUICommon.g_instance;
        // Set before any branch so clicks on other sprites are refused while this action runs.
        gameUICommon.gameStatus = 1;    // アクション中とする

        // May be null on sprites without an Animator; only the NowAct branches use it, so those
        // events need one.
        Animator animator = gameObject.GetComponent<Animator>();

        // 2人目の壺No14
        if (event_data.eventNo == 14 && (event_data.eventCount == 1 
                             || event_data.eventCount == 5))
        {
            // Example: event 14 at count 1 waits 2 s, then applies progress and ends the action;
            // at count 3 it ends at once and then closes the person view.
            StartCoroutine(DelayMethodAll(2f));

        }
        else if (event_data.eventNo == 14 && (event_data.eventCount == 3
            || event_data.eventCount == 7))
        {
            endActionNormalWithChangeEvent();
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            // Here the end call, including any clicks chained from nextCommon, runs before the
            // person view closes; most other close branches close the view first.
            personCommonBase.closePersonView();
            
        }
        else if (event_data.eventNo == 32 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 32 && event_data.eventCount == 2)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 32 && event_data.eventCount == 3)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 55 && event_data.eventCount == 0)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 55 && event_data.eventCount == 1)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 55 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 56 && event_data.eventCount == 0)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (event_data.eventNo == 61 && event_data.eventCount == 1)
        {
            // The action is ended first so gameStatus is 0 again; otherwise the forced click on
            // event 55 below would be dropped by the busy check in OnMouseDown unless that event
            // has status 7.
            endActionNormalWithChangeEvent();

            GameObject nowMapObj = gameUICommon.nowMapObj;
            MapCommonBase mapCommonBase = nowMapObj.GetComponent<MapCommonBase>();

            // Every object in the map's list whose myEventNo is 55 gets a forced click, not only
            // the first.
            foreach (GameObject o in mapCommonBase.eventList)
            {
                EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();
                if (e.myEventNo == 55)
                {
                    e.OnMouseDown();
                }
            }
        }
        else if (event_data.eventNo == 66 && event_data.eventCount == 0)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 66 && event_data.eventCount == 1)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 66 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 63 && event_data.eventCount == 1)
        {
            // The 3.1 s wait starts together with fadeViewAction(4); progress and the end of the
            // action follow it.
            gameUICommon.fadeViewAction(4);
            StartCoroutine(DelayMethodAll(3.1f));
        }
        else if (event_data.eventNo == 81 && event_data.eventCount == 0)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 81 && event_data.eventCount == 1)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 81 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 84 &&
            (event_data.eventCount == 1 || event_data.eventCount == 3 ||
             event_data.eventCount == 5 || event_data.eventCount == 7 || event_data.eventCount == 9)
        )
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (event_data.eventNo == 84 &&
(event_data.eventCount == 2 || event_data.eventCount == 4 ||
 event_data.eventCount == 6 || event_data.eventCount == 8)
)
        {
            StartCoroutine(DelayMethodAll(0.1f));
        }
        else if (event_data.eventNo == 87 && event_data.eventCount == 3)
        {
            // Timeline from here: sound 19 at 0.33 s, record change at 0.6 s, action end at 1 s,
            // while background music stops now and the saved music number becomes 0.
            gameUICommon.fadeViewAction(8);

            StartCoroutine(DelayEventSePlay1(19,0.33f));

            StartCoroutine(DelayMethod1(0.6f));
            StartCoroutine(DelayMethod2(1f));
      
            myAudioPlayManager.stopBackMusic();
            gameSaveDataManager.modSaveNowBgmNo(0);
        }
        else if (event_data.eventNo == 88 && event_data.eventCount == 2)
        {
            // Same order as event 61: end first so gameStatus is 0, then force a click on every
            // event 81 in the map list.
            endActionNormalWithChangeEvent();

            GameObject nowMapObj = gameUICommon.nowMapObj;
            MapCommonBase mapCommonBase = nowMapObj.GetComponent<MapCommonBase>();

            foreach (GameObject o in mapCommonBase.eventList)
            {
                EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();
                if (e.myEventNo == 81)
                {
                    e.OnMouseDown();
                }
            }
        }
        else if (event_data.eventNo == 101 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(1.5f));
        }
        else if (event_data.eventNo == 101 && event_data.eventCount == 3)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 102 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
else if (event_data.eventNo == 104 || event_data.eventNo == 105)
        {
            // For these events the record changes at 0.5 s and the action ends at 1 s; event 105
            // at count 5 instead does both together at 0.5 s.
            gameUICommon.fadeViewAction(1);
            if (event_data.eventNo == 105 && event_data.eventCount == 5)
            {
                StartCoroutine(DelayMethodAll(0.5f));
            }
            else
            {
                StartCoroutine(DelayMethod1(0.5f));
                StartCoroutine(DelayMethod2(1f));
            }
            
        }
        else if (event_data.eventNo == 113 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 113 && event_data.eventCount == 2)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 113 && event_data.eventCount == 3)
        {
            StartCoroutine(DelayMethodAll(3f));
        }
        else if (event_data.eventNo == 118 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 119 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 120 && event_data.eventCount == 0)
        {
            GameObject nowMapObj = gameUICommon.nowMapObj;
            MapCommonBase mapCommonBase = nowMapObj.GetComponent<MapCommonBase>();
            // Empties the map's running string that status-6 events build in nextCommon, so the
            // next sequence starts from nothing.
            mapCommonBase.countEventStr = string.Empty;

            endActionNormalWithChangeEvent();
        }
else if (event_data.eventNo == 124)
        {
            gameUICommon.fadeViewAction(1);
            StartCoroutine(DelayMethod1(0.5f));
            StartCoroutine(DelayMethod2(1f));
        }
        else if (event_data.eventNo == 130 && event_data.eventCount == 0)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 136 && event_data.eventCount == 1)
        {
            gameUICommon.fadeViewAction(4);
            StartCoroutine(DelayMethodAll(3.1f));
        }
        else if (event_data.eventNo == 137 && event_data.eventCount == 0)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 137 && event_data.eventCount == 1)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 137 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 156 && event_data.eventCount == 0)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 156 && event_data.eventCount == 1)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 156 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(1f));
}
else if (event_data.eventNo == 158 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 159 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 160 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 161 && event_data.eventCount == 1)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 162 && event_data.eventCount == 0)
        {
            GameObject nowMapObj = gameUICommon.nowMapObj;
            MapCommonBase mapCommonBase = nowMapObj.GetComponent<MapCommonBase>();
            mapCommonBase.countEventStr = string.Empty;

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 164 ||
                 event_data.eventNo == 165 ||
                 event_data.eventNo == 166 )
        {
            gameUICommon.fadeViewAction(1);
            if (event_data.eventNo == 166 && event_data.eventCount == 3)
            {
                StartCoroutine(DelayMethodAll(0.5f));
            }
            else
            {
                StartCoroutine(DelayMethod1(0.5f));
                StartCoroutine(DelayMethod2(1f));
            }

        }
        else if (event_data.eventNo == 170 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 172 ||
         event_data.eventNo == 173 ||
         event_data.eventNo == 174)
        {
            gameUICommon.fadeViewAction(1);
            if (event_data.eventNo == 172 && event_data.eventCount == 1)
            {
                StartCoroutine(DelayMethodAll(0.5f));
            }
            else
            {
                StartCoroutine(DelayMethod1(0.5f));
                StartCoroutine(DelayMethod2(1f));
            }

        }
        else if (event_data.eventNo == 175 && event_data.eventCount == 0)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (event_data.eventNo == 177 ||
event_data.eventNo == 178 ||
event_data.eventNo == 179)
        {
            gameUICommon.fadeViewAction(1);
            if (event_data.eventNo == 178 && event_data.eventCount == 1)
            {
                StartCoroutine(DelayMethodAll(0.5f));
            }
            else
            {
                StartCoroutine(DelayMethod1(0.5f));
                StartCoroutine(DelayMethod2(1f));
            }

        }
        else if (event_data.eventNo == 180 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(0.5f));
        }
        else if (event_data.eventNo == 186 && event_data.eventCount == 0)
        {
            // Counts 0 to 3 of event 186 only start the animation; counts 4 to 7 end after 0.5, 1,
            // 1.8 and 1 s, the last also calling fadeViewAction(7).
            animator.SetInteger("NowAct", 2);
        }
        else if (event_data.eventNo == 186 && event_data.eventCount == 1)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (event_data.eventNo == 186 && event_data.eventCount == 2)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (event_data.eventNo == 186 && event_data.eventCount == 3)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (event_data.eventNo == 186 && event_data.eventCount == 4)
        {
            StartCoroutine(DelayMethodAll(0.5f)); 
        }
        else if (event_data.eventNo == 186 && event_data.eventCount == 5)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 186 && event_data.eventCount == 6)
        {
            StartCoroutine(DelayMethodAll(1.8f));
        }
        else if (event_data.eventNo == 186 && event_data.eventCount == 7)
        {
            gameUICommon.fadeViewAction(7);
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 203 && event_data.eventCount == 0)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 203 && event_data.eventCount == 1)
        {
            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();

            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 203 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 228)
        {
            // Count 0 stops the background music and starts the animation without ending the
            // action; count 1 ends it and then forces a click on every event 223 in the map list.
            if (event_data.eventCount == 0)   // 戻るリンゴの時
            {
                myAudioPlayManager.stopBackMusic();
                animator.SetInteger("NowAct", 2);
            }
            else if (event_data.eventCount == 1)   // リンゴ取った時
            {
                endActionNormalWithChangeEvent();

                GameObject nowMapObj = gameUICommon.nowMapObj;
                MapCommonBase mapCommonBase = nowMapObj.GetComponent<MapCommonBase>();

                //アイテムリストをチェックする
                foreach (GameObject o in mapCommonBase.eventList)
                {
                    EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();

                    if (e.myEventNo == 223)
                    {
                        e.OnMouseDown();
                    }
                }
            }
        }
        else if (event_data.eventNo == 223)
        {
            if (event_data.eventCount == 0)
            {
                GameObject person = gameUICommon.nowPersonObj;
                PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
                personCommonBase.closePersonView();
                // Event 223 closes the person view and advances after 0.5 s at count 0; counts 1
                // and 2 wait 4.5 s and 6 s; count 3 plays sound 28 on the second channel and
                // advances 3.1 s after fadeViewAction(5).
                StartCoroutine(DelayMethodAll(0.5f));
            }
            else if (event_data.eventCount == 1)
            {
                StartCoroutine(DelayMethodAll(4.5f));
            }
            else if (event_data.eventCount == 2)
            {
                StartCoroutine(DelayMethodAll(6f));
            }
            else if (event_data.eventCount == 3)
            {
                eventSePlay2(28);
                gameUICommon.fadeViewAction(5);
                StartCoroutine(DelayMethodAll(3.1f));
            }
        }
        else if (event_data.eventNo == 230 && event_data.eventCount == 2)
        {
            StartCoroutine(DelayMethodAll(1f));
        }
        else if (event_data.eventNo == 230 && event_data.eventCount == 3)
        {
            endActionNormalWithChangeEvent();

            GameObject person = gameUICommon.nowPersonObj;
            PersonCommonBase personCommonBase = person.GetComponent<PersonCommonBase>();
            personCommonBase.closePersonView();
        }
        else if (event_data.eventNo == 244 && event_data.eventCount == 0)
        {
            // Each of events 244 to 261 at count 0 plays or stops a background track and stores
            // the same number through modSaveNowBgmNo (0 when stopped), so saved music matches
            // what is playing, then ends the action at once.
            myAudioPlayManager.playBackMusic(1);
            gameSaveDataManager.modSaveNowBgmNo(1);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 245 && event_data.eventCount == 0)
        {
            myAudioPlayManager.stopBackMusic();
            gameSaveDataManager.modSaveNowBgmNo(0);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 246 && event_data.eventCount == 0)
        {
            myAudioPlayManager.stopBackMusic();
            gameSaveDataManager.modSaveNowBgmNo(0);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 247 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(1);
            gameSaveDataManager.modSaveNowBgmNo(1);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 248 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(1);
            gameSaveDataManager.modSaveNowBgmNo(1);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 249 && event_data.eventCount == 0)
        {
            myAudioPlayManager.stopBackMusic();
            gameSaveDataManager.modSaveNowBgmNo(0);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 250 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(1);
            gameSaveDataManager.modSaveNowBgmNo(1);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 251 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(3);
            gameSaveDataManager.modSaveNowBgmNo(3);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 252 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(3);
            gameSaveDataManager.modSaveNowBgmNo(3);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 253 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(2);
            gameSaveDataManager.modSaveNowBgmNo(2);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 254 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(2);
            gameSaveDataManager.modSaveNowBgmNo(2);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 255 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(2);
            gameSaveDataManager.modSaveNowBgmNo(2);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 256 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(3);
            gameSaveDataManager.modSaveNowBgmNo(3);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 257 && event_data.eventCount == 0)
        {
            myAudioPlayManager.stopBackMusic();
            gameSaveDataManager.modSaveNowBgmNo(0);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 258 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(4);
            gameSaveDataManager.modSaveNowBgmNo(4);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 259 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(4);
            gameSaveDataManager.modSaveNowBgmNo(4);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 260 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(4);
            gameSaveDataManager.modSaveNowBgmNo(4);
            endActionNormalWithChangeEvent();
        }
        else if (event_data.eventNo == 261 && event_data.eventCount == 0)
        {
            myAudioPlayManager.playBackMusic(5);
            gameSaveDataManager.modSaveNowBgmNo(5);
            endActionNormalWithChangeEvent();
        }

    }

    // 自分の変更がファイルにかかれていなかったとき用
    private void startChangeAction(EscapeEventData c_event_data, GameObject c_view)
    {
        // Plays the change animation on another event's object after changeEventProgress redraws
        // it with changeActionFlag on; the Animator comes from that object, which must have one.
        // Listed events set NowAct to 2, except event 107 at count 2, which sets 3; other events
        // and other counts of 107 leave the animator as it is.
        Animator animator = c_view.GetComponent<Animator>();
        // No.15
        if (c_event_data.eventNo == 15)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.16
        else if (c_event_data.eventNo == 16)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.31
        else if (c_event_data.eventNo == 31)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.51
        else if (c_event_data.eventNo == 51)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.63
        else if (c_event_data.eventNo == 63)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.75
        else if (c_event_data.eventNo == 75)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.100
        else if (c_event_data.eventNo == 100)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.107
        else if (c_event_data.eventNo == 107 && c_event_data.eventCount == 1)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (c_event_data.eventNo == 107 && c_event_data.eventCount == 2)
        {
            animator.SetInteger("NowAct", 3);
        }
        // No.111
        else if (c_event_data.eventNo == 111)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.112
        else if (c_event_data.eventNo == 112)
        {
            animator.SetInteger("NowAct", 2);
        }
        // No.136
        else if (c_event_data.eventNo == 136)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (c_event_data.eventNo == 154)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (c_event_data.eventNo == 188)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (c_event_data.eventNo == 201)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (c_event_data.eventNo == 211)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (c_event_data.eventNo == 221)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (c_event_data.eventNo == 218)
        {
            animator.SetInteger("NowAct", 2);
        }
        else if (c_event_data.eventNo == 219)
        {
            animator.SetInteger("NowAct", 2);
        }
    }


    // イベントのスプライト変更
    private void changeEventSprite(EscapeEventData e_data, GameObject e_obj)
    {
        // Draws any event object from a record; components are read from e_obj, not from this, so
        // one instance can redraw other sprites. The object needs a SpriteRenderer, a
        // BoxCollider2D and an EventSpriteCommon, or the lines using them throw.
        GameUICommon gameUICommon = GameUICommon.g_instance;

        SpriteRenderer spriteRenderer = e_obj.GetComponent<SpriteRenderer>();
      
        // layerNo becomes the sorting order, so the record decides which sprite is drawn on top.
        spriteRenderer.sortingOrder = e_data.layerNo;

        Animator animator = e_obj.GetComponent<Animator>();
        // With an Animator, visibility is driven by NowAct (1 shown, 0 hidden); without one, the
        // renderer's alpha is set instead.
        if (animator != null)
        {
            if (e_data.dispFlag)
            {
                animator.SetInteger("NowAct", 1);
            }
            else
            {
                animator.SetInteger("NowAct", 0);
            }
        }
        else
        {
            if (e_data.dispFlag)
            {
                spriteRenderer.color = new Color(255f,255f,255f,255f);
            }
            else
            {
                spriteRenderer.color = new Color(255f, 255f, 255f, 0f);
            }
        }

        // Position is applied only when both coordinates are below 500; a record with either at
        // 500 or more keeps the object where the scene placed it.
        if (e_data.posx < 500 && e_data.posy < 500)
        {
            e_obj.transform.position = new Vector2(e_data.posx, e_data.posy);
        }

        // imgNo is a 1-based index across eventSprites, eventSprites2 and eventSprites3 laid end
        // to end; 0 or less keeps the current sprite. Example with 100 and 50 entries in the first
        // two arrays: imgNo 30 gives eventSprites[29], 120 gives eventSprites2[19], 160 gives
        // eventSprites3[9].
        if (e_data.imgNo > 0)
        {
            Sprite sprite = null;
            if (e_data.imgNo > gameUICommon.eventSprites.Length + gameUICommon.eventSprites2.Length)
            {
                sprite = gameUICommon.eventSprites3[(e_data.imgNo-1) - gameUICommon.eventSprites.Length - gameUICommon.eventSprites2.Length];
            }
            else if (e_data.imgNo <= gameUICommon.eventSprites.Length + gameUICommon.eventSprites2.Length 
                && e_data.imgNo > gameUICommon.eventSprites.Length)
            {
                sprite = gameUICommon.eventSprites2[(e_data.imgNo - 1) - gameUICommon.eventSprites.Length];
            }
            else
            {
                sprite = gameUICommon.eventSprites[e_data.imgNo - 1];
            }
            spriteRenderer.sprite = sprite;
        }

        BoxCollider2D boxCollider2D = e_obj.GetComponent<BoxCollider2D>();

        // Collider rule: statuses 0, 7 and 9 are never clickable; otherwise, while a person view
        // is open, only sprites whose mapOrPerson is non-zero stay clickable, and with no person
        // view the sprite is clickable.
        EventSpriteCommon eventSpriteCommon = e_obj.GetComponent<EventSpriteCommon>();

        // 0　7　9　はコリジョンを消す
        if (e_data.eventStatus == 0 || e_data.eventStatus == 7 || e_data.eventStatus == 9 )
        {
            boxCollider2D.enabled = false;
        }
        // personシーンならメインカメラからのイベントはコリジョンを消す
        else if (gameUICommon.nowPersonObj != null)
        {
            if (eventSpriteCommon.mapOrPerson == 0)
            {
                boxCollider2D.enabled = false;
            }
            else
            {
                boxCollider2D.enabled = true;
            }
        }
        else
        {
            boxCollider2D.enabled = true;
        }
    }


    // 通常の終了アニメ
    public void endChangeActionNormal()
    {
        // Re-reads the saved record so the animation returns to the idle state of the latest data:
        // NowAct 1 when shown, 0 when hidden. It leaves gameStatus and progress alone, and sprites
        // without an Animator are not touched.
        EscapeEventData e_data = escapeEventDataManager.getEventDataSaveFlag(myEventNo); // セーブデータを取得して

        Animator animator = gameObject.GetComponent<Animator>();
        if (animator != null)
        {
            if (e_data.dispFlag)
            {
                animator.SetInteger("NowAct", 1);
            }
            else
            {
                animator.SetInteger("NowAct", 0);
            }
        }

    }


    /// <summary>
    /// afterFlag replaces this event's own saved record with the one at afterCountNo and redraws
    /// this sprite; changeFlag walks the paired changeEventArray and changeCountArray, redrawing
    /// and saving each listed event. Example: {"40","41"} with {"2","0"} sets event 40 to count 2
    /// and event 41 to count 0.
    /// </summary>
    public void changeEventProgress()
    {
        // afterChangeFlagがOnなら自分の変更データも変更
        if (event_data.afterFlag)
        {
            // イベントのナンバーと次のカウントナンバーで検索
            EscapeEventData after_data = escapeEventDataManager.getEventDataCount(event_data.eventNo, event_data.afterCountNo);

            // スプライトを変更
            changeEventSprite(after_data, gameObject);

            // 保存データも変更
            escapeEventDataManager.setEventDataSaveFlag(after_data);
        }

        // changeFlagがOnならchangeListをもとに色々変更
        if (event_data.changeFlag)
        {
            // The arrays are parallel: entries must parse as integers (Int32.Parse throws
            // FormatException otherwise), and changeCountArray needs at least as many entries as
            // changeEventArray.
            for (int i = 0; i < event_data.changeEventArray.Length; i++)
            {
                  // 変更のイベント番号
                int change_event_no = System.Int32.Parse(event_data.changeEventArray[i]);    // 変更のイベント番号

                  // 変更のカウント番号
                int change_count_no = System.Int32.Parse(event_data.changeCountArray[i]);    // 変更のイベント状態

                // EventDataCountを取得して
                EscapeEventData change_data = escapeEventDataManager.getEventDataCount(change_event_no, change_count_no);

                GameUICommon gameUICommon = GameUICommon.g_instance;

                // Mapctrを見つけて
                GameObject nowMapObj = gameUICommon.nowMapObj;
                // The map list is copied before person sprites are appended, so
                // MapCommonBase.eventList itself is not changed.
                MapCommonBase mapCommonBase = nowMapObj.GetComponent<MapCommonBase>();

                // 見つけたmapctr内のイベントリスト
                List<GameObject> tmpEventList = new List<GameObject>(mapCommonBase.eventList);
               
                // personが表示されている時
                if (gameUICommon.nowPersonObj != null)
                {
                    // Personctrを見つけて
                    GameObject nowPersonObj = gameUICommon.nowPersonObj;
                    PersonCommonBase personCommonBase = nowPersonObj.GetComponent<PersonCommonBase>();

                    // tmpEventListに結合する
                    tmpEventList.AddRange(personCommonBase.eventList);
                }


                // 見つけたMapCTRやPersonctr内でイベントリストをループさせて
                foreach (GameObject o in tmpEventList)
                {
                    // Every matching object is redrawn, including this one if its own number is
                    // listed.
                    EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();

                    // eventNoが合致したらスプライトを変更
                    if (e.myEventNo == change_event_no)
                    {
                        changeEventSprite(change_data, o);  // スプライトを変更
                   
                        if (change_data.changeActionFlag)   // 見つけたものが変更フラグがオンならアニメ変更
                        {
                            startChangeAction(change_data,o);   // 変更のアクション
                        }

                    }
                }
                 
                // Saved whether or not any object matched, so an event outside the current lists
                // shows the new state when its object later runs Awake.
                escapeEventDataManager.setEventDataSaveFlag(change_data); // 変更データを保存

            }
        }



    }


    // アクションフラグがオフのときは直接NextCommonへ
    private void checkCommon()
    {
        // Without a timed action, progress is applied before nextCommon so the follow-up steps see
        // the updated saved records; gameStatus is left as it was.
        changeEventProgress();

        nextCommon();
    }

    // 通常の終了アニメ終了後
    public void endActionNormal()
    {
        GameUICommon gameUICommon = GameUICommon.g_instance;
        // Clearing the busy flag before nextCommon lets any click that nextCommon forces on this
        // or other sprites pass the check in OnMouseDown.
        gameUICommon.gameStatus = 0;    // アクション中でないとする

        nextCommon();
    }

    // 通常の終了アニメ終了後にスプライトやカメラなど変更してnest
    public void endActionNormalWithChangeEvent()
    {
        // Record change first, then the busy flag reset and the follow-up steps.
        changeEventProgress();

        endActionNormal();

    }

    public void eventSePlay(int se_no)
    {
        myAudioPlayManager.playSe(se_no);
    }

    // 並列する音も鳴らせる
    public void eventSePlay2(int se_no)
    {
        myAudioPlayManager.playSe2(se_no);
    }

    /// <summary>
    /// Starts a sound after a delay; event 87 uses it to place sound 19 inside its timed sequence.
    /// </summary>
    IEnumerator DelayEventSePlay1(int se_no,float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        myAudioPlayManager.playSe(se_no);
    }


    /// <summary>
    /// Follow-up steps for the record that was current at the click: optional save, hidden-item
    /// checks for status 8, the map scene move for status 2 and sequence checks for status 6. The
    /// clear and next checks at the end run after whichever status branch ran, so one event can
    /// both move on and trigger more.
    /// </summary>
    public void nextCommon()
    {
        // Status 2 skips the save even with saveRunFlag set; the map scene is loaded further down
        // instead.
        if (event_data.eventStatus != 2)
        {
            if (event_data.saveRunFlag)
            {
                // セーブデータのフラグ変更
                gameSaveDataManager.modSaveData();

                // セーブ
                gameSaveDataManager.saveData();
            }
        }

        // 自分が見えない　人物の手のアイテム
        if (event_data.eventStatus == 8)
        {
            // Collects every status-8 event among the map and person sprites, reading each
            // object's current saved record rather than its cached field.
            GameUICommon gameUICommon = GameUICommon.g_instance;
            GameObject nowMapObj = gameUICommon.nowMapObj;
            MapCommonBase mapCommonBase = nowMapObj.GetComponent<MapCommonBase>();
            List<GameObject> eventList = new List<GameObject>(mapCommonBase.eventList);

            if (gameUICommon.nowPersonObj != null)
            {
                GameObject nowPersonObj = gameUICommon.nowPersonObj;
                PersonCommonBase personCommonBase = nowPersonObj.GetComponent<PersonCommonBase>();

                eventList.AddRange(personCommonBase.eventList);
            }
            
            // dic maps id2No to idNo text and eventDic maps id2No to eventNo; a repeated id2No
            // among these events makes Dictionary.Add throw ArgumentException.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            Dictionary<int, int> eventDic = new Dictionary<int, int>();
            //アイテムリストをチェックする
            foreach (GameObject o in eventList)
            {
                EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();
                EscapeEventData ed = escapeEventDataManager.getEventDataSaveFlag(e.myEventNo);

                // 自分が見えないならリストに登録
                if (ed.eventStatus == 8)
                {
                    dic.Add(ed.id2No.ToString(),ed.idNo.ToString());
                    eventDic.Add(ed.id2No, ed.eventNo);
                }
            }

            // キーの数を取得
            int keyTotalCount = dic.Count;

            // キーの数だけ繰り返す
            string tmpStr = string.Empty;
            // Concatenates idNo values in id2No order 1, 2, 3 and so on, up to the number of
            // entries. Example: id2No 2 → idNo 5 and id2No 1 → idNo 7 give "75". With id2No 1 and
            // 3 the count is 2, so only key 1 is appended.
            for (int i = 0; i < keyTotalCount; i++)
            {
                int searchKey = i + 1;
                if (dic.ContainsKey(searchKey.ToString()))
                {
                    tmpStr += dic[searchKey.ToString()];
                }
            }

            // The entry with id2No 1 selects which sequence is checked; without one, targetEventNo
            // stays 0 and no branch below fires.
            int targetEventNo = 0;

            if (eventDic.ContainsKey(1))
            {
                targetEventNo = eventDic[1];
            }


            // Each branch compares the built string with a fixed sequence and, on a match, forces
            // a click on every linked event in the combined list.
            if (targetEventNo == 39)
            {
                if (tmpStr == "1032")
                {
                    //アイテムリストをチェックする
                    foreach (GameObject o in eventList)
                    {
                        EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();

                        if (e.myEventNo == 32)
                        {
                            e.OnMouseDown();
                        }
                    }
                }

            }
            else if (targetEventNo == 68)
            {
                if (tmpStr == "3924")
                {
                    //アイテムリストをチェックする
                    foreach (GameObject o in eventList)
                    {
                        EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();

                        if (e.myEventNo == 66)
                        {
                            e.OnMouseDown();
                        }
                    }
                }
            }
            else if (targetEventNo == 142)
            {
                // Events 142 and 204 also need the count-0 record of event 127 or 190 to have
                // saveFlag false before the linked click can fire.
                EscapeEventData cm = escapeEventDataManager.getEventDataCount(127, 0);
                if (cm.saveFlag == false)
                {
                    if (tmpStr == "121")
                    {
                        //アイテムリストをチェックする
                        foreach (GameObject o in eventList)
                        {
                            EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();

                            if (e.myEventNo == 137)
                            {
                                e.OnMouseDown();
                            }
                        }
                    }
                }
            }
            else if (targetEventNo == 204)
            {
                EscapeEventData cm = escapeEventDataManager.getEventDataCount(190, 0);
                if (cm.saveFlag == false)
                {
                    if (tmpStr == "2313")
                    {
                        //アイテムリストをチェックする
                        foreach (GameObject o in eventList)
                        {
                            EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();

                            if (e.myEventNo == 203)
                            {
                                e.OnMouseDown();
                            }
                        }
                    }
                }
            }


        }
        // 2　シーン移動(Map)
        else if (event_data.eventStatus == 2)
        {
            // シーン移動
            string scene_name = "Map" + event_data.idNo.ToString()+"Scene";

            // Example: idNo 4 loads "Map4Scene" additively, after progress and the end of any
            // action.
            SceneManager.LoadScene(scene_name, LoadSceneMode.Additive);

        }
        // 6　何ファインダー音付アイテム獲得
        else if (event_data.eventStatus == 6)
        {
            GameUICommon gameUICommon = GameUICommon.g_instance;


            string itemNo = event_data.idNo.ToString();
            // Mapctrの取得
            MapCommonBase mapClass = gameUICommon.nowMapObj.GetComponent<MapCommonBase>();

            // Each status-6 event appends its idNo to the map's running string; events 120 and 162
            // at count 0 reset it to empty.
            mapClass.countEventStr = mapClass.countEventStr + itemNo;

            if (myAppCommon.nowMapNo == 12)
            {

                // Map 12 keeps the last 7 characters by dropping one leading character per call.
                // Example: "1234567" plus "8" becomes "12345678", trimmed to "2345678".
                if (mapClass.countEventStr.Length > 7)
                {
                    mapClass.countEventStr = mapClass.countEventStr.Remove(0, 1);
                }
    

                if (mapClass.countEventStr == "2212221")
                {
                    EscapeEventData ed = escapeEventDataManager.getEventDataCount(229, 0);
                    // The match fires event 113 only while the count-0 record of event 229 has
                    // saveFlag false.
                    if (ed.saveFlag == false)
                    {
                        // オブジェクト取得
                        foreach (GameObject o in mapClass.eventList)
                        {
                            EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();
                            if (e.myEventNo == 113)
                            {
                                e.OnMouseDown();
                            }
                        }
                    }
                }
            }
            else if (myAppCommon.nowMapNo == 17)
            {

                // Map 17 keeps the last 6 characters the same way; on other maps the string is not
                // trimmed here.
                if (mapClass.countEventStr.Length > 6)
                {
                    mapClass.countEventStr = mapClass.countEventStr.Remove(0, 1);
                }


                // A match forces a click on every event 156 in the map list, with no saved-flag
                // check.
                if (mapClass.countEventStr == "432132")
                {
                    // オブジェクト取得
                    foreach (GameObject o in mapClass.eventList)
                    {
                        EventSpriteCommon e = o.GetComponent<EventSpriteCommon>();
                        if (e.myEventNo == 156)
                        {
                            e.OnMouseDown();
                        }
                    }
                }
            }
        }

        // クリアフラグがOnやったらクリア宣言
        // クリアフラグはネストの動作を止める
        // というか最後のイベントにはネストさせない
        if (event_data.clearEventFlag)
        {
            // toClear does not return from this method, so the nextEventFlag check below still
            // runs in the same call.
            toClear();
        }
        // nextFlagがOnなら強制的にOnMouseDownして進める
        if (event_data.nextEventFlag)
        {
            // Re-enters OnMouseDown on this sprite, which re-reads the saved record (possibly
            // already advanced by afterFlag) and runs its status again; the chain continues while
            // each record in turn has nextEventFlag set.
            OnMouseDown();

        }

    }

    /// <summary>
    /// LoadScene without a mode uses single mode, so EndScene replaces every loaded scene, additive
    /// map and person scenes included.
    /// </summary>
    private void toClear()
    {
        SceneManager.LoadScene("EndScene");
    }
}
