// The example does the engine's part for the game's scripts in src/, on the engine stand-in in
// stubs/UnityEngine: it creates the first scene's objects, builds the maps and person views that
// the game asks for, sends Awake and Start, delivers the clicks given on the command line and
// advances time until their timed steps are over.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class ExampleGame
{
    // The scenes that the host can build, each with its event numbers: Map{no}Scene or Person{no}Scene.
    public static Dictionary<string, int[]> scenes = new Dictionary<string, int[]>
    {
        { "Map1Scene", new[] { 1, 2, 3, 244 } },
        { "Person1Scene", new[] { 130 } },
    };

    // The events whose objects carry an Animator.
    public static HashSet<int> animatedEvents = new HashSet<int>();

    /// <summary>
    /// Index into SceneManager.requestedScenes of the first name not yet handled; names before it
    /// are never built again.
    /// </summary>
    private static int scenesLoaded;

    public static void Main(string[] args)
    {
        startGame("Map1Scene");
        Console.WriteLine("start");
        report(0);
        foreach (string arg in args)
        {
            // Taken before the click so that report prints only the scenes this click asked for.
            int scenesBefore = SceneManager.requestedScenes.Count;
            // Throws on an argument that is not a whole number.
            int event_no = int.Parse(arg);
            Console.WriteLine("click " + event_no + (click(event_no) ? "" : ": ignored (not shown, or its collider is off)"));
            report(scenesBefore);
        }
        string savePath = MyAppCommon.m_instance.gameSaveDataManager.savePath;
        Console.WriteLine(File.Exists(savePath) ? "save: " + savePath : "no save written");
    }

    // The first scene: the game's lasting objects, then the first map.
    public static void startGame(string first_map)
    {
        // Skips names asked for before this start, so a second start in the same process builds
        // none of them.
        scenesLoaded = SceneManager.requestedScenes.Count;

        GameObject app = new GameObject("MyAppCommon");
        app.AddComponent<MyAppCommon>();

        GameObject audio = new GameObject("MyAudioPlayManager");
        MyAudioPlayManager myAudioPlayManager = audio.AddComponent<MyAudioPlayManager>();
        myAudioPlayManager.seAudioSource = new GameObject("SE").AddComponent<AudioSource>();
        myAudioPlayManager.se2AudioSource = new GameObject("SE2").AddComponent<AudioSource>();
        myAudioPlayManager.menuSeAudioSource = new GameObject("MenuSE").AddComponent<AudioSource>();
        myAudioPlayManager.bgmAudioSource = new GameObject("BGM").AddComponent<AudioSource>();
        // The clip names count from 1 because sound number n plays clip n-1; 0 plays nothing, and
        // sound numbers above 30 would fall outside this list.
        myAudioPlayManager.seClips = Enumerable.Range(1, 30).Select(i => new AudioClip("se" + i)).ToArray();
        myAudioPlayManager.menuSeClips = Enumerable.Range(1, 3).Select(i => new AudioClip("menu" + i)).ToArray();
        myAudioPlayManager.bgmClips = Enumerable.Range(1, 5).Select(i => new AudioClip("bgm" + i)).ToArray();

        GameObject ui = new GameObject("GameUICommon");
        GameUICommon gameUICommon = ui.AddComponent<GameUICommon>();
        gameUICommon.eventSprites = Enumerable.Range(1, 5).Select(i => new Sprite("img" + i)).ToArray();
        gameUICommon.eventSprites2 = Enumerable.Range(6, 3).Select(i => new Sprite("img" + i)).ToArray();
        gameUICommon.eventSprites3 = Enumerable.Range(9, 2).Select(i => new Sprite("img" + i)).ToArray();
        gameUICommon.fadeView = new GameObject("FadeView");
        // The fade view needs an Animator, since fadeViewAction sets NowAct on it.
        gameUICommon.fadeView.AddComponent<Animator>();

        GameObject[] first = { app, audio, ui };
        // Every object gets Awake before any gets Start: MyAppCommon.Start plays music through
        // MyAudioPlayManager.m_instance, which only Awake sets.
        foreach (GameObject o in first) o.SendMessage("Awake");
        foreach (GameObject o in first) o.SendMessage("Start");

        SceneManager.LoadScene(first_map);
        loadAskedScenes();
    }

    // A click on the event's object, if it is on the screen and its collider takes clicks.
    public static bool click(int event_no)
    {
        // Searches the person view's events as well as the map's, so numbers from either can be
        // clicked.
        GameObject target = shownEvents().Find(o => o.GetComponent<EventSpriteCommon>().myEventNo == event_no);
        if (target == null || !target.GetComponent<BoxCollider2D>().enabled)
        {
            return false;
        }
        target.SendMessage("OnMouseDown");
        // A click can ask for a scene at once, before any timed step.
        loadAskedScenes();
        while (Time.coroutinesWaiting > 0)
        {
            // Moves on in tenth-second steps, building scenes after each, so a wait of 0.5 seconds
            // is over after five steps.
            Time.Advance(0.1f);
            loadAskedScenes();
        }
        return true;
    }

    // The event objects of the map shown and of the person view open over it.
    public static List<GameObject> shownEvents()
    {
        GameUICommon gameUICommon = GameUICommon.g_instance;
        // A copy, so that adding the person's events leaves the map's own list unchanged.
        List<GameObject> events = new List<GameObject>(gameUICommon.nowMapObj.GetComponent<MapCommonBase>().eventList);
        if (gameUICommon.nowPersonObj != null)
        {
            events.AddRange(gameUICommon.nowPersonObj.GetComponent<PersonCommonBase>().eventList);
        }
        return events;
    }

    // Builds each scene asked for since the last call that the host holds; others are only asked.
    private static void loadAskedScenes()
    {
        // The counter moves past names that are not in scenes as well, so a scene added to scenes
        // later is still not built for an earlier request.
        for (; scenesLoaded < SceneManager.requestedScenes.Count; scenesLoaded++)
        {
            string scene_name = SceneManager.requestedScenes[scenesLoaded];
            if (!scenes.ContainsKey(scene_name))
            {
                continue;
            }
            bool isMap = scene_name.StartsWith("Map");
            GameObject root = new GameObject(scene_name);
            // The root comes first so that its Start runs before the events' Start, and Skip(1)
            // later leaves it out of eventList.
            List<GameObject> objects = new List<GameObject> { root };
            foreach (int event_no in scenes[scene_name])
            {
                GameObject o = new GameObject("Event" + event_no);
                o.AddComponent<SpriteRenderer>();
                o.AddComponent<BoxCollider2D>();
                if (animatedEvents.Contains(event_no)) o.AddComponent<Animator>();
                EventSpriteCommon eventSpriteCommon = o.AddComponent<EventSpriteCommon>();
                eventSpriteCommon.myEventNo = event_no;
                eventSpriteCommon.mapOrPerson = isMap ? 0 : 1;
                objects.Add(o);
            }
            if (isMap)
            {
                root.AddComponent<MapCommonBase>().eventList = objects.Skip(1).ToList();
                // Cuts "Map" and "Scene" off the name: for "Map1Scene", Substring(3, 9 - 8) gives
                // "1".
                root.GetComponent<MapCommonBase>().mapNo = int.Parse(scene_name.Substring(3, scene_name.Length - 8));
            }
            else
            {
                root.AddComponent<PersonCommonBase>().eventList = objects.Skip(1).ToList();
            }
            // All Awake calls come before any Start call. The root's Start makes a map the map
            // shown, or for a person view turns off the map's colliders.
            foreach (GameObject o in objects) o.SendMessage("Awake");
            foreach (GameObject o in objects) o.SendMessage("Start");
        }
    }

    private static void report(int scenesBefore)
    {
        foreach (string scene_name in SceneManager.requestedScenes.Skip(scenesBefore))
        {
            Console.WriteLine("  scene asked for: " + scene_name);
        }
        foreach (string sound in AudioSource.played)
        {
            Console.WriteLine("  played: " + sound);
        }
        // Cleared so that the next report lists only sounds played since this one.
        AudioSource.played.Clear();
        // Lists only items someone has asked the manager about and that are now held (status 1);
        // used items (status 2) are left out.
        List<int> held = MyAppCommon.m_instance.escapeItemDataManager.itemDataList.Where(i => i.itemStatus == 1).Select(i => i.itemNo).ToList();
        Console.WriteLine("  items held: " + (held.Count == 0 ? "none" : string.Join(", ", held)));
        foreach (GameObject o in shownEvents())
        {
            int event_no = o.GetComponent<EventSpriteCommon>().myEventNo;
            Animator animator = o.GetComponent<Animator>();
            SpriteRenderer spriteRenderer = o.GetComponent<SpriteRenderer>();
            // With an Animator, an event is shown when NowAct is not 0; without one, when its
            // sprite's alpha is above 0.
            bool shown = animator != null ? animator.GetInteger("NowAct") != 0 : spriteRenderer.color.a > 0;
            Console.WriteLine("  event " + event_no
                + ": count " + MyAppCommon.m_instance.escapeEventDataManager.getEventDataSaveFlag(event_no).eventCount
                + ", " + (shown ? "shown" : "hidden") + ", " + spriteRenderer.sprite?.name
                + ", collider " + (o.GetComponent<BoxCollider2D>().enabled ? "on" : "off"));
        }
    }
}
