using System;
using UnityEngine;
using Xunit;

// The game keeps static state (DataSetting, PlayerPrefs, the loaded scene): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine and fresh game state, and ends with no script error.</summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Engine.Reset();
        DataSetting.ResetBuyerShow();
        DataSetting.IdDressValue = 0;
        DataSetting.IsAtDressScreen = false;
        Loading.NextScreen = null;
        ConTrollerSound.sound = null;
        DrapItem.IsEnableDrag = true;
        ControllerSaveTrangPhuc.idMu = ControllerSaveTrangPhuc.idAo = ControllerSaveTrangPhuc.idVay = 0;
        ControllerSaveTrangPhuc.idQuan = ControllerSaveTrangPhuc.idCamTay = 0;
        Build.RegisterScenes();
    }

    public void Dispose() { Assert.Empty(Engine.Errors); }

    protected static GameObject Find(string name) => Engine.Find(name);
    protected static Vector3 At(string name) => Engine.Find(name).transform.position;
    protected static bool Shown(string name) => Engine.Find(name).activeInHierarchy;
    protected static AudioSource Music => Find("BG").GetComponent<Sound>().sourceBG;

    /// <summary>Loads the scene and runs its first frame (Awake, Start).</summary>
    protected static void Load(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Step();
    }
}
