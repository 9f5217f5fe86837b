// The start: does the host's part of the engine. It registers the scenes, loads "Home" and plays
// a short session as a player would, printing each scene that loads and what changed.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    static void Say(string line) { Console.WriteLine(line); }

    /// <summary>
    /// Reads the background source that Build.Music put on the "BG" object and reports its clip and
    /// state, e.g. "music0 playing", or "none stopped" when no clip is set. GameObject.Find only
    /// returns active objects, so an active "BG" has to be in the loaded scene.
    /// </summary>
    static string Music()
    {
        var bg = GameObject.Find("BG").GetComponent<Sound>().sourceBG;
        return (bg.clip?.name ?? "none") + (bg.isPlaying ? " playing" : " stopped");
    }

    static string SoundSetting() =>
        "IsSound " + PlayerPrefs.GetInt("IsSound") + ", listener " + (AudioListener.pause ? "paused" : "on") + ", music " + Music();

    public static void Main()
    {
        // The engine is reset before anything is registered or loaded, and it is given the tick
        // count, so each run passes it a different value.
        Engine.Reset(Environment.TickCount);
        // Only log lines that start with "Scene", "Ads" or "ERROR" are echoed, indented and in
        // brackets; every other line is dropped.
        Engine.OnLog = line => { if (line.StartsWith("Scene") || line.StartsWith("Ads") || line.StartsWith("ERROR")) Say("  [" + line + "]"); };
        Build.RegisterScenes();

        Engine.LoadScene("Home");
        Engine.Run(0.5f);
        Say("Home: " + SoundSetting());

        // The position is read once and used for both taps; Scenes.Home places BtSound at (6, 4)
        // and nothing here moves it.
        var btSound = GameObject.Find("BtSound").transform.position;
        Engine.Tap(btSound);
        Engine.Run(0.5f);
        Say("Sound button pressed: " + SoundSetting() + ", sprite " + GameObject.Find("BtSound").GetComponent<SpriteRenderer>().sprite.name);
        Engine.Tap(btSound);
        Engine.Run(0.5f);
        Say("Sound button pressed again: " + SoundSetting() + ", sprite " + GameObject.Find("BtSound").GetComponent<SpriteRenderer>().sprite.name);

        // The box is looked up by its clone name, "BoxExit(Clone)", which is the name Unity gives
        // an instantiated copy of the "BoxExit" prefab registered in Build.RegisterScenes.
        Engine.Key(KeyCode.Escape);
        Say("Escape: exit box " + (GameObject.Find("BoxExit(Clone)") != null ? "open" : "closed") + ", time scale " + Time.timeScale);
        // "No" is a child of the open box. One Step follows so the tap is handled before the box
        // and the time scale are read again.
        Engine.Tap(GameObject.Find("No").transform.position);
        Engine.Step();
        Say("No: exit box " + (GameObject.Find("BoxExit(Clone)") != null ? "open" : "closed") + ", time scale " + Time.timeScale);

        Say("Play pressed");
        Engine.Tap(GameObject.Find("BtPlay").transform.position);
        Engine.Run(0.5f);

        Engine.Run(1.2f);
        Say("Loading: bar animating " + GameObject.Find("ThanhLoad").GetComponent<Animator>().enabled + ", next screen " + global::Loading.NextScreen);
        // The bar's animation ends with the ShowInterStitial event, so that event is sent here by
        // hand to the "ThanhLoad" object.
        Build.AnimationEvent("ThanhLoad", "ShowInterStitial");
        Engine.Step();

        Engine.Run(0.5f);
        Say("Select: music " + Music() + "; the player drags the vacuum over the scraps");
        var vacuum = GameObject.Find("Mayhutbui").transform;
        var home = vacuum.position;
        // The press starts on the vacuum itself. Each target below is a scrap's position raised by
        // 0.6, the offset of the BoxHutbui mouth under the vacuum, so (-1, -2.4) puts the mouth on
        // the scrap at (-1, -3).
        Engine.Press(home);
        foreach (var rac in new[] { new Vector3(-1, -2.4f), new Vector3(1, -1.9f), new Vector3(3, -2.6f) })
        {
            // Each move lerps from the vacuum's current position with t = i/20. At i = 20, t is 1,
            // so the last move lands exactly on the target wherever the vacuum is by then.
            for (int i = 1; i <= 20; i++) Engine.Move(Vector3.Lerp(vacuum.position, rac, i / 20f));
            Engine.Run(0.6f);
        }
        Engine.Release();
        Engine.Run(0.5f);
        // GameObject.Find skips inactive objects. So "none" means no active "Rac" is left, and
        // "shown" means GrShowBuyer is active.
        Say("Scraps left: " + (GameObject.Find("Rac") == null ? "none" : "some") + "; customers' group " + (GameObject.Find("GrShowBuyer") != null ? "shown" : "hidden"));

        var seen = Scenes.BuyerNames.ToDictionary(n => n, n => false);
        for (int s = 0; s < 50; s++)
        {
            Engine.Run(1);
            foreach (var name in Scenes.BuyerNames)
            {
                // The customers are built hidden and GameObject.Find skips inactive objects, so
                // they are fetched through Engine.Find.
                var b = Engine.Find(name);
                if (b.activeInHierarchy && !seen[name])
                {
                    seen[name] = true;
                    Say($"  {Time.time:F0} s: {name} comes in");
                }
            }
        }
        // Child 0 of each customer is its "Think" bubble, because it is the first child
        // Scenes.Shop adds. An active child 0 therefore means that customer is thinking.
        Say("Customers in the shop: " + string.Join(", ", Scenes.BuyerNames.Where(n => Engine.Find(n).activeInHierarchy)) +
            "; thinking: " + string.Join(", ", Scenes.BuyerNames.Where(n => Engine.Find(n).transform.GetChild(0).gameObject.activeSelf)));
        Say(Engine.Errors.Count == 0 ? "Session over, no errors." : "Session over with " + Engine.Errors.Count + " errors.");
        Environment.ExitCode = Engine.Errors.Count == 0 ? 0 : 1;
    }
}
