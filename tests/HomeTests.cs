/*
 * Drives the Home scene through the test engine and checks its music, sound toggle, play button
 * and Escape-key exit box. Each test loads Home fresh, acts with taps or keys, and advances
 * simulated time with Engine.Run. It then reads the current scene, the audio state and
 * PlayerPrefs. The sound setting lives under the "IsSound" key, where 1 means sound off and 0
 * means on, as the toggle test shows.
 */
using UnityEngine;
using Xunit;

public class HomeTests : EngineTest
{
    [Fact]
    public void PlayStartsTheMusicThenLoadsTheChoiceThroughLoading()
    {
        // The buyer flags are set beforehand so the test can show that pressing Play clears them,
        // to false and 0, before the scene changes.
        DataSetting.IsBuyer3Show = true;
        DataSetting.IdBuyer = 3;
        Load("Home");
        Assert.Equal("music0", Music.clip.name);
        Assert.True(Music.isPlaying);

        Engine.Tap(At("BtPlay"));
        Assert.True(Find("EffectPlay").activeSelf);
        Assert.True(Find("BtPlay").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("BtPlay").GetComponent<Animator>().enabled);
        // Right after the tap the scene has not changed yet. The move to Loading happens only
        // after a delay, checked at 0.35 seconds below.
        Assert.Equal("Home", Engine.CurrentScene);

        Engine.Run(0.35f);
        Assert.False(DataSetting.IsBuyer3Show);
        Assert.Equal(0, DataSetting.IdBuyer);
        Assert.Equal("Select", Loading.NextScreen);
        Assert.Equal("Loading", Engine.CurrentScene);
    }

    [Fact]
    public void WithSoundOffNoMusicPlays()
    {
        // A stored 1 makes Home start muted, with AudioListener paused and the "nomusic" sprite
        // shown.
        PlayerPrefs.SetInt("IsSound", 1);
        Load("Home");
        Assert.False(Music.isPlaying);
        Assert.True(AudioListener.pause);
        Assert.Equal("nomusic", Find("BtSound").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TheSoundButtonTurnsSoundOffAndOnAgain()
    {
        Load("Home");
        var button = Find("BtSound").GetComponent<SpriteRenderer>();
        Assert.Equal("music", button.sprite.name);

        Engine.Tap(At("BtSound"));
        // Each tap is followed by 0.3 seconds of run time before checking, so the button's delayed
        // response has finished.
        Engine.Run(0.3f);
        Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
        Assert.Equal("nomusic", button.sprite.name);
        Assert.True(AudioListener.pause);
        Assert.False(Music.isPlaying);

        Engine.Tap(At("BtSound"));
        Engine.Run(0.3f);
        Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
        Assert.Equal("music", button.sprite.name);
        Assert.False(AudioListener.pause);
        Assert.True(Music.isPlaying);
    }

    [Fact]
    public void EscapeOpensTheExitBoxAndNoClosesIt()
    {
        Load("Home");
        Engine.Key(KeyCode.Escape);
        var box = GameObject.Find("BoxExit(Clone)");
        Assert.NotNull(box);
        Assert.Equal(new Vector3(0, 0, -9), box.transform.position);
        // The open exit box stops the game by setting timeScale to 0. Closing it with No sets
        // timeScale back to 1 and does not quit.
        Assert.Equal(0, Time.timeScale);

        Engine.Tap(At("No"));
        Assert.Null(GameObject.Find("BoxExit(Clone)"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Engine.QuitRequested);
    }

    [Fact]
    public void EscapeAgainClosesTheBoxAndYesQuits()
    {
        Load("Home");
        Engine.Key(KeyCode.Escape);
        // A second Escape closes the box just as No does and restores timeScale. A third opens it
        // again for Yes.
        Engine.Key(KeyCode.Escape);
        Assert.Null(GameObject.Find("BoxExit(Clone)"));
        Assert.Equal(1, Time.timeScale);

        Engine.Key(KeyCode.Escape);
        Engine.Tap(At("Yes"));
        Assert.True(Engine.QuitRequested);
    }
}
