// The host's part of a scene: what Unity loads from the scene files is built here in code, with
// blank placeholder sprites and silent clips, and the game's own scripts joined as the scenes
// join them. The example and the tests use the same builders.
using System.Linq;
using UnityEngine;

public static class Build
{
    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

    /// <summary>A blank placeholder sprite.</summary>
    public static Sprite Sprite(string name)
    {
        var s = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }
    public static Sprite[] Sprites(string prefix, int n) => Enumerable.Range(0, n).Select(i => Sprite(prefix + i)).ToArray();

    /// <summary>A silent clip of this many seconds.</summary>
    public static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    public static AudioClip[] Clips(string prefix, int n) => Enumerable.Range(0, n).Select(i => Clip(prefix + i)).ToArray();

    public static SpriteRenderer Renderer(GameObject go, string sprite = null)
    {
        var r = go.GetComponent<SpriteRenderer>() ?? go.AddComponent<SpriteRenderer>();
        r.sprite = Sprite(sprite ?? go.name);
        return r;
    }

    public static BoxCollider2D Box(GameObject go, float w = 1, float h = 1)
    {
        var c = go.AddComponent<BoxCollider2D>();
        c.size = new Vector2(w, h);
        return c;
    }

    public static Animator Animator(GameObject go, bool enabled = true)
    {
        var a = go.AddComponent<Animator>();
        a.enabled = enabled;
        return a;
    }

    public static Camera Camera()
    {
        var go = Obj("Main Camera", 0, 0, null, -10);
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    /// <summary>The background music object, "BG" tagged "SoundBg", with one clip for each screen.</summary>
    public static Sound Music()
    {
        var go = Obj("BG");
        go.tag = "SoundBg";
        var s = go.AddComponent<Sound>();
        s.sourceBG = go.AddComponent<AudioSource>();
        s.sourceTouch = go.AddComponent<AudioSource>();
        s.musicBG = Clips("music", 5);
        s.audioTouch = Clip("touch", 0.2f);
        return s;
    }

    /// <summary>The scene's sound effects object, "BGScreen".</summary>
    public static SoundEffect Effects(bool showBanner = false)
    {
        var go = Obj("BGScreen");
        var e = go.AddComponent<SoundEffect>();
        e.ShowBanner = showBanner;
        e.audio_start = Clip("start");
        e.audio_Finish = Clip("finish");
        e.audio_showChecklist = Clip("checklist");
        e.audio_Cap = Clip("cap", 0.3f);
        e.audio_CapSucess = Clip("capsucess", 0.3f);
        e.audio_DoneAction = Clips("done", 2);
        return e;
    }

    /// <summary>A button: a sprite, a collider and a TweenPress that sends message to target.</summary>
    public static TweenPress Button(GameObject go, GameObject target, string message)
    {
        Renderer(go);
        Box(go);
        var t = go.AddComponent<TweenPress>();
        t.EnableCallback = true;
        t.OJCallback = target;
        t.MessageCallback = message;
        t.timeEff = 0.1f;
        t.PlaySoundClick = true;
        t.audioclick = Clip("click", 0.2f);
        return t;
    }

    /// <summary>An animation event: the engine sends the message to the animated object.</summary>
    public static void AnimationEvent(string objectName, string message)
    {
        Engine.Find(objectName).SendMessage(message);
    }

    public static void RegisterScenes()
    {
        Engine.RegisterScene("Home", Scenes.Home);
        Engine.RegisterScene("Loading", Scenes.Loading);
        Engine.RegisterScene("Select", Scenes.Select);
        Engine.RegisterScene("SelectDone", Scenes.SelectDone);
        Engine.RegisterScene("CatDo", Scenes.CatDo);
        for (int k = 1; k <= 12; k++) Engine.RegisterScene("QuanAo" + k, Scenes.QuanAo);
        Engine.RegisterScene("Money", Scenes.Money);
        Engine.RegisterPrefab("BoxExit", Scenes.BoxExit());
        Engine.RegisterPrefab("PhaoHoa", Obj("PhaoHoa"));
    }
}
