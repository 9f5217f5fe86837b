/*
 * Scene-navigation handlers for menu buttons. Each one loads a scene with Application.LoadLevel,
 * and most of them return early while Time.timeScale is 0, so a paused game ignores taps. Forward
 * moves record progress in PlayerPrefs, as an UnlockLevelN flag and a Scene number, and set the
 * static Loading.NextScreen for the Loading scene. CheckActive later reads the same UnlockLevelN
 * keys. MyAdsManager.Instance holds the shared ad state: its banner is hidden before leaving for
 * Home or Loading, and its shown-ad count decides whether a level goes through Loading at all.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour
{

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Puts Time.timeScale back to 1 before quitting. Unlike the navigation handlers it has no
    /// pause guard, so it still works from a paused screen.
    /// </summary>
    void QuitGame()
    {
        Time.timeScale = 1;
        Application.Quit();
    }
    void HideBanner()
    {
        MyAdsManager.Instance.HideBanner();
    }
    void MoreGame()
    {
        MyAdsManager.Instance.ShowMoreGame();
    }
    /// <summary>
    /// Ignored while paused. Otherwise the banner is hidden before the Home scene replaces this
    /// one.
    /// </summary>
    void Home()
    {
        // The test is for exactly 0, so a slowed but non-zero time scale still lets the button
        // through.
        if (Time.timeScale == 0)
            return;
        MyAdsManager.Instance.HideBanner();
        Application.LoadLevel("Home");
    }

    /// <summary>
    /// Only forwards to LoadChoose, so it shares that method's pause guard and its PlayerPrefs
    /// writes.
    /// </summary>
    void Play()
    {
        LoadChoose();
    }

    /// <summary>
    /// Level 1 is marked unlocked on the way to the choice screen. Scene is set to 0 for that
    /// screen, while the level buttons store their own numbers, 1 to 10.
    /// </summary>
    void LoadChoose()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel1", 1);
        MyAdsManager.Instance.HideBanner();
        // NextScreen tells the Loading scene which screen to open afterwards: the choice screen.
        PlayerPrefs.SetInt("Scene", 0);
        Loading.NextScreen = "Select";
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// PlayGame1 to PlayGame10 follow one pattern: mark level N unlocked, then go through Loading
    /// with NextScreen set to PlayN while the ad count is below 11, or load PlayN directly once it
    /// reaches 11.
    /// </summary>
    void PlayGame1()
    {
        if (Time.timeScale == 0)
            return;
        // The unlock flag is written before either branch, so it is stored even when the level
        // loads directly.
        PlayerPrefs.SetInt("UnlockLevel1", 1);
        // GetNumAdsShow is read afresh on every tap. For example, a count of 10 still routes
        // through Loading, while 11 skips it.
        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 1);
            Loading.NextScreen = "Play1";

            Application.LoadLevel("Loading");
        }
        else
        {
            // On this branch neither HideBanner nor the Scene write runs, so the banner keeps its
            // state and Scene keeps whatever value it last had.
            Application.LoadLevel("Play1");
        }
    }

    void PlayGame2()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel2", 1);
        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 2);
            Loading.NextScreen = "Play2";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play2");
        }
    }

    void PlayGame3()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel3", 1);

        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 3);
            Loading.NextScreen = "Play3";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play3");

        }
    }

    void PlayGame4()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel4", 1);
        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 4);
            Loading.NextScreen = "Play4";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play4");

        }
    }

    void PlayGame5()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel5", 1);

        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 5);
            Loading.NextScreen = "Play5";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play5");

        }
    }

    void PlayGame6()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel6", 1);
        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 6);
            Loading.NextScreen = "Play6";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play6");

        }
    }

    void PlayGame7()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel7", 1);
        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 7);
            Loading.NextScreen = "Play7";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play7");

        }
    }

    void PlayGame8()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel8", 1);

        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 8);
            Loading.NextScreen = "Play8";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play8");

        }
    }

    void PlayGame9()
    {
        if (Time.timeScale == 0)
            return;
        PlayerPrefs.SetInt("UnlockLevel9", 1);

        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 9);
            Loading.NextScreen = "Play9";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play9");

        }
    }

    void PlayGame10()
    {
        if (Time.timeScale == 0)
            return;
        // The key is written here as a literal, and CheckActive builds it as "UnlockLevel" +
        // level, so level 10 resolves to the same "UnlockLevel10" key.
        PlayerPrefs.SetInt("UnlockLevel10", 1);
        if (MyAdsManager.Instance.GetNumAdsShow() < 11)
        {
            MyAdsManager.Instance.HideBanner();
            PlayerPrefs.SetInt("Scene", 10);
            Loading.NextScreen = "Play10";

            Application.LoadLevel("Loading");
        }
        else
        {
            Application.LoadLevel("Play10");

        }
    }

    /// <summary>
    /// ReplayGame1 to ReplayGame10 reload PlayN straight away, behind only the pause guard. They
    /// make no unlock write, no Scene or NextScreen change and no banner call.
    /// </summary>
    void ReplayGame1()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play1");
    }

    void ReplayGame2()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play2");
    }

    void ReplayGame3()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play3");
    }

    void ReplayGame4()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play4");
    }

    void ReplayGame5()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play5");
    }

    void ReplayGame6()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play6");
    }

    void ReplayGame7()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play7");
    }

    void ReplayGame8()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play8");
    }

    void ReplayGame9()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play9");
    }

    void ReplayGame10()
    {
        if (Time.timeScale == 0)
            return;
        Application.LoadLevel("Play10");
    }

}
