/*
 * Exercises the ButtonControl menu messages, the CheckActive level buttons and the TweenPress
 * press animation. The constructor registers ten camera-only play scenes and a Menu scene whose
 * Control object gets two wired buttons, then loads Menu. Every test therefore starts in Menu with
 * the control field set. Helpers build level buttons and presses whose callback is Receiver.Ping,
 * and its count shows how many callbacks arrived. Tests check unlock keys in PlayerPrefs, the
 * current scene, and that timeScale 0 blocks both buttons and presses.
 */
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    /// <summary>Counts the callbacks that a button sends it.</summary>
    class Receiver : MonoBehaviour
    {
        public int count;
        /// <summary>
        /// Reached through SendMessage by name, so it needs no public access.
        /// </summary>
        void Ping() { count++; }
    }

    ButtonControl control;

    public MenuTests()
    {
        // Play1 to Play10 hold only a camera, which is enough for the menu to load them by name.
        for (int i = 1; i <= 10; i++) Engine.RegisterScene("Play" + i, () => Build.Camera());
        Engine.RegisterScene("Menu", () =>
        {
            Build.Camera();
            control = Build.Obj("Control").AddComponent<ButtonControl>();
            Build.Button(Build.Obj("BtPlayGame2", -3, 0), control.gameObject, "PlayGame2");
            Build.Button(Build.Obj("BtLoadChoose", 0, 0), control.gameObject, "LoadChoose");
        });
        Load("Menu");
    }

    /// <summary>
    /// Calls the named method on the control directly, skipping any tap. The Step lets one frame
    /// pass so a scene load can complete.
    /// </summary>
    void Send(string message) { control.SendMessage(message); Engine.Step(); }

    [Theory]
    [InlineData("BtPlayGame2", "UnlockLevel2", "Play2")]
    [InlineData("BtLoadChoose", "UnlockLevel1", "Select")]
    public void AMenuButtonUnlocksItsLevelAndReachesItsSceneThroughLoading(string button, string unlock, string scene)
    {
        Engine.Tap(At(button));
        // 0.4 seconds covers the press animation before the button's action runs and Loading
        // opens.
        Engine.Run(0.4f);
        Assert.Equal(1, PlayerPrefs.GetInt(unlock));
        Assert.Equal("Loading", Engine.CurrentScene);
        Build.AnimationEvent("ThanhLoad", "ShowInterStitial");
        Engine.Step();
        Assert.Equal(scene, Engine.CurrentScene);
    }

    [Fact]
    public void ElevenAdsSkipLoadingAndTheOtherButtonsGoStraightThere()
    {
        // With eleven ads already counted, the control loads the target scene directly instead of
        // going through Loading.
        for (int i = 0; i < 11; i++) MyAdsManager.Instance.ShowInterstitialAd();
        Send("PlayGame7");
        Assert.Equal("Play7", Engine.CurrentScene);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel7"));

        // Menu is registered again with only the control, since the later messages are sent
        // directly and need no buttons.
        Engine.RegisterScene("Menu", () => control = Build.Obj("Control").AddComponent<ButtonControl>());
        Load("Menu");
        Send("ReplayGame4");
        Assert.Equal("Play4", Engine.CurrentScene);
        // ReplayGame4 opens Play4 but leaves UnlockLevel4 at 0, unlike PlayGame7, which sets its
        // key.
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockLevel4"));
        Load("Menu");
        Send("Home");
        Assert.Equal("Home", Engine.CurrentScene);
    }

    [Fact]
    public void AdButtonsReachTheAdServiceAndQuitRestoresTime()
    {
        MyAdsManager.Instance.ShowBanner();
        Send("HideBanner");
        Send("MoreGame");
        Assert.False(MyAdsManager.Instance.BannerShown);
        Assert.Equal(1, MyAdsManager.Instance.MoreGameCalls);

        // QuitGame is sent while time is stopped to show that it sets timeScale back to 1 as it
        // quits.
        Time.timeScale = 0;
        Send("QuitGame");
        Assert.True(Engine.QuitRequested);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StoppedTimeStopsTheMenuButtonsAndTheirPress()
    {
        Time.timeScale = 0;
        // Each message is sent with time stopped. None may change the scene or write an unlock
        // key, and the tapped press must not act either.
        foreach (var m in new[] { "PlayGame1", "ReplayGame1", "Play", "LoadChoose", "Home" }) Send(m);
        Engine.Tap(At("BtPlayGame2"));
        Engine.Run(0.4f);
        Assert.Equal("Menu", Engine.CurrentScene);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockLevel1"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockLevel2"));
    }

    GameObject LevelButton(int level, bool jump)
    {
        var go = Build.Obj("Level" + level, level, 2);
        Build.Renderer(go).color = new Color(0.5f, 0.5f, 0.5f);
        Build.Box(go).enabled = false;
        Build.Animator(go, false);
        go.AddComponent<RandomEffButton>().enabled = false;
        var check = go.AddComponent<CheckActive>();
        (check.level, check.IsActiveEffJump, check.IsActiveAnimator, check.imgActive) = (level, jump, true, Build.Sprite("active"));
        return go;
    }

    [Fact]
    public void AnUnlockedLevelButtonTurnsOnAndJumpsALockedOneStaysAsItWas()
    {
        // Level 3 is unlocked by key. Level 1 has no key yet still turns on, as the asserts show,
        // while level 4 stays locked.
        PlayerPrefs.SetInt("UnlockLevel3", 1);
        var open = LevelButton(3, true);
        var first = LevelButton(1, false);
        var locked = LevelButton(4, true);
        float highest = 0;
        // Six seconds at 60 steps each. The largest x scale seen is kept so the jump is caught
        // even if it has ended by the last frame.
        for (int i = 0; i < 6 * 60; i++) { Engine.Step(); highest = Mathf.Max(highest, open.transform.localScale.x); }

        Assert.Equal(Color.white, open.GetComponent<SpriteRenderer>().color);
        Assert.Equal("active", open.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(open.GetComponent<Collider2D>().enabled);
        Assert.True(open.GetComponent<Animator>().enabled);
        Assert.True(open.GetComponent<RandomEffButton>().enabled);
        Assert.True(highest > 1.05f);

        Assert.True(first.GetComponent<Collider2D>().enabled);
        // Level 1 is enabled but without the random effect, matching its jump flag of false.
        Assert.False(first.GetComponent<RandomEffButton>().enabled);

        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), locked.GetComponent<SpriteRenderer>().color);
        Assert.False(locked.GetComponent<Collider2D>().enabled);
        Assert.False(locked.GetComponent<Animator>().enabled);
        Assert.False(locked.GetComponent<RandomEffButton>().enabled);
        Assert.Equal(1, locked.transform.localScale.x);
    }

    Receiver receiver;

    TweenPress Button(string name, float x, TweenPress.ScaleType kind = TweenPress.ScaleType.ScaleIn_Out)
    {
        // One Receiver is shared by every press in a test and created on first use, so its count
        // totals all callbacks.
        receiver ??= Build.Obj("Receiver").AddComponent<Receiver>();
        var press = Build.Button(Build.Obj(name, x, -3), receiver.gameObject, "Ping");
        press.scaleType = kind;
        return press;
    }

    [Fact]
    public void APressScalesInAndOutClicksThenSendsItsCallbackOnce()
    {
        var press = Button("Bt", 0);
        // One step before tapping lets the new press start up.
        Engine.Step();
        Engine.Tap(At("Bt"));
        Engine.Run(0.05f);
        Assert.True(press.transform.localScale.x < 1);
        Assert.True(press.GetComponent<AudioSource>().isPlaying);
        // Taps during the running animation add nothing: after all three taps the count is 1.
        Engine.Tap(At("Bt"));
        Engine.Run(0.03f);
        Engine.Tap(At("Bt"));
        Engine.Run(0.4f);
        Assert.Equal(1, receiver.count);
        // When the animation ends the scale is back to exactly one.
        Assert.Equal(Vector3.one, press.transform.localScale);
    }

    [Fact]
    public void ScaleOutAndNoneStillSendTheCallback()
    {
        Button("Out", -2, TweenPress.ScaleType.ScaleOut);
        Button("None", 2, TweenPress.ScaleType.None);
        Engine.Step();
        Engine.Tap(At("Out"));
        Engine.Run(0.4f);
        Assert.Equal(1, receiver.count);
        // ScaleOut leaves the button larger than 1 at 0.4 seconds, yet still sends its callback.
        Assert.True(Find("Out").transform.localScale.x > 1);
        Engine.Tap(At("None"));
        Engine.Run(0.4f);
        Assert.Equal(2, receiver.count);
    }

    [Fact]
    public void ADisabledPressOrStoppedTimeDoesNothing()
    {
        var press = Button("Bt", 0);
        Engine.Step();
        // A disabled press and then a stopped clock each swallow the tap, so the count stays 0.
        press.enabled = false;
        Engine.Tap(At("Bt"));
        Engine.Run(0.4f);
        press.enabled = true;
        Time.timeScale = 0;
        Engine.Tap(At("Bt"));
        Engine.Run(0.4f);
        Assert.Equal(0, receiver.count);
    }

    [Fact]
    public void PressInUICountsATapButNotADragOrAPressBegunOutsideTheBounds()
    {
        var press = Button("Bt", 0);
        // The collider is 3 wide, so every drag below starts over the button. Min_x and Max_x mark
        // an allowed x range of -0.5 to 1.5.
        press.GetComponent<BoxCollider2D>().size = new Vector2(3, 1);
        press.PressInUI = true;
        press.CheckTouchByX = true;
        press.Min_x = Build.Obj("MinX", -0.5f, 0).transform;
        press.Max_x = Build.Obj("MaxX", 1.5f, 0).transform;
        Engine.Step();

        // A move of 0.6 counts as a drag and sends nothing. A press starting at x -1, outside the
        // range, sends nothing, while a move of 0.3 still counts as a tap.
        Engine.Drag(new Vector3(0, -3), new Vector3(0.6f, -3));
        Engine.Run(0.4f);
        Assert.Equal(0, receiver.count);
        Engine.Drag(new Vector3(-1, -3), new Vector3(-1, -3), 1);
        Engine.Run(0.4f);
        Assert.Equal(0, receiver.count);
        Engine.Drag(new Vector3(0, -3), new Vector3(0.3f, -3));
        Engine.Run(0.4f);
        Assert.Equal(1, receiver.count);
    }
}
