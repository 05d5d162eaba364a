// The host's part: builds a scene as its scene file would, and turns input into frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scena
{
    /// <summary>GlavnaSuperHero's button textures, named as the comment at the top of its class lists them.</summary>
    static readonly string[] dugmici = { "glava desno", "ruke desno", "torzo desno", "usi desno", "usta desno", "rep desno",
        "krila desno", "noge desno", "oci desno", "kosa desno", "ramena desno", "karlica desno", "suknja desno", "duga",
        "mute", "unmute", "savegame", "loadgame", "more apps", "Facebook", "Wallpaper", "SaveToSD", "Contact", "StartOver", "Cancel" };
    /// <summary>
    /// These are the lengths of the array fields that Build fills, keyed by field name, and an
    /// array field not listed here makes Build throw. The dugmici length matches the 25 names
    /// above.
    /// </summary>
    static readonly Dictionary<string, int> sizes = new Dictionary<string, int>
        { ["dugmici"] = 25, ["Pozadine"] = 10, ["dugmici2"] = 7, ["LokalizacijaTex"] = 11 };
    /// <summary>GlavnaSkripta's 3D buttons, as the screen rectangles (GUI coordinates) that rays hit.</summary>
    static readonly Dictionary<string, Rect> colliders = new Dictionary<string, Rect>
    {
        ["DugmeMoreApps"] = new Rect(20, 20, 100, 100),
        ["DugmeBack"] = new Rect(140, 20, 100, 100),
        ["DugmeZaSve"] = new Rect(260, 20, 100, 100),
        ["DugmeSkloniDugmice"] = new Rect(380, 20, 100, 100),
        ["DugmeSoundOn"] = new Rect(600, 20, 100, 100),
        ["DugmeSoundOff"] = new Rect(600, 20, 100, 100),
        ["DugmeShuffle"] = new Rect(20, 1140, 300, 120),
        ["DugmeOK"] = new Rect(400, 1140, 300, 120),
    };
    static readonly string[] arrows = { "Glava", "Plast", "Ruke", "Torzo", "Noge" };

    /// <summary>
    /// Lays the arrow buttons out in five rows 150 apart, left arrows at x 20 and right arrows at x
    /// 600, so Torzo (index 3) sits at y 750. The seven dugmici2 rectangles stack 120 apart, from y
    /// 240 to y 960.
    /// </summary>
    static Scena()
    {
        for (int i = 0; i < arrows.Length; i++)
        {
            colliders["Dugme" + arrows[i] + "Levo"] = new Rect(20, 300 + 150 * i, 100, 100);
            colliders["Dugme" + arrows[i] + "Desno"] = new Rect(600, 300 + 150 * i, 100, 100);
        }
        for (int i = 0; i < 7; i++)
            colliders["dugmici2[" + i + "]"] = new Rect(210, 240 + 120 * i, 300, 100);
    }

    /// <summary>Starts the scene of the named script with its data in dataFolder, and runs its first frame.</summary>
    public static void Start(string script, string dataFolder)
    {
        Screen.width = 720;
        Screen.height = 1280;
        // The folder is created if it is missing, and its full path holds saved preferences and
        // pictures. The static state reset below lets a second Start in the same process begin
        // fresh.
        Application.persistentDataPath = Directory.CreateDirectory(dataFolder).FullName;
        AndroidJavaObject.calls.Clear();
        AudioListener.volume = 1;
        Host.quit = false;
        Host.levels.Clear();
        Host.levels.Add(() => Build(script));
        Run(() => Host.LoadLevel(0));
    }

    /// <summary>Feeds the input, then runs a frame (a level loaded by the input starts in it) and more until no coroutine waits on a frame.</summary>
    public static void Run(Action input)
    {
        input();
        // Unless the scene has already quit, at least one frame runs after the input. More frames
        // run only while a coroutine waits on null, a fixed update or the end of a frame, so
        // time-based waits are left to Wait.
        while (!Host.quit)
        {
            Host.Frame();
            if (!Host.busy)
                return;
        }
    }

    public static void Click(float x, float y) => Run(() => Host.Click(x, y));
    public static void Key(KeyCode key) => Run(() => Host.Key(key));

    public static void Wait(float seconds)
    {
        // For example, wait 1 at time 0.2 runs frames until Time.time reaches 1.2, about 50 steps
        // of 0.02, and Run then adds at least one more frame.
        float end = Time.time + seconds;
        Run(() => { while (Time.time < end) Host.Frame(); });
    }

    /// <summary>Clicks the centre of the active collider object, or else of the control drawn last frame, of that name.</summary>
    public static bool Click(string name)
    {
        // A matching active collider object wins, the last created if there are several; otherwise
        // the first control with that label drawn in the last frame is used. A rectangle (20, 20,
        // 100, 100) is clicked at (70, 70).
        Rect? rect = Host.objects.LastOrDefault(o => o.name == name && o.screenRect != null && o.activeInHierarchy)?.screenRect
            ?? Host.drawn.Where(d => d.label == name).Select(d => (Rect?)d.rect).FirstOrDefault();
        if (rect is Rect r)
            Click(r.x + r.width / 2, r.y + r.height / 2);
        return rect != null;
    }

    public static GameObject Find(string name) => Host.objects.First(o => o.name == name);

    static void Build(string script)
    {
        // The camera is made first so that Make can hand Camera.main to camera fields.
        new GameObject("Main Camera").AddComponent<Camera>();
        Type type = typeof(GlavnaSkripta).Assembly.GetType(script);
        GameObject holder = new GameObject(script);
        holder.AddComponent<AudioSource>();
        Component behaviour = holder.AddComponent(type);
        // Each public field the script declares itself, except floats, is filled with an object
        // named after the field, and each array field gets one element per entry in sizes.
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType != typeof(float)))
        {
            if (!field.FieldType.IsArray)
            {
                field.SetValue(behaviour, Make(field.FieldType, field.Name));
                continue;
            }
            Array array = Array.CreateInstance(field.FieldType.GetElementType(), sizes[field.Name]);
            for (int i = 0; i < array.Length; i++)
                array.SetValue(Make(field.FieldType.GetElementType(), field.Name == "dugmici" ? dugmici[i] : field.Name + "[" + i + "]"), i);
            field.SetValue(behaviour, array);
        }
        if (script != "GlavnaSkripta")
            return;
        foreach (string arrow in arrows)
        {
            // With the arrows parented under DugmeZaSve, they cannot be hit while DugmeZaSve is
            // inactive, since activeInHierarchy checks the parent chain.
            Find("Dugme" + arrow + "Levo").transform.parent = Find("DugmeZaSve").transform;
            Find("Dugme" + arrow + "Desno").transform.parent = Find("DugmeZaSve").transform;
        }
        for (int i = 0; i < 7; i++)
            Find("dugmici2[" + i + "]").transform.parent = Find("ZadnjiLok").transform;
        // Both panels start hidden, so the dugmici2 rectangles under ZadnjiLok cannot be hit until
        // the script activates it.
        Find("ZadnjiLok").SetActive(false);
        Find("ZadnjiPoz").SetActive(false);
    }

    static object Make(Type type, string name)
    {
        if (type == typeof(Camera))
            return Camera.main;
        if (type == typeof(GUIStyle))
            return new GUIStyle { name = name };
        if (type == typeof(ParticleEmitter))
            return new GameObject(name).AddComponent<ParticleEmitter>();
        if (type != typeof(GameObject))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        // A GameObject gets a renderer and an animation so the look command can report its texture
        // and animation; only soundHolder also gets an audio source.
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<Renderer>();
        gameObject.AddComponent<Animation>();
        if (name == "soundHolder")
            gameObject.AddComponent<AudioSource>();
        if (colliders.TryGetValue(name, out Rect rect))
            gameObject.screenRect = rect;
        return gameObject;
    }
}
