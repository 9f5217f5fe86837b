/*
 * Exercises the dress-up group of the SelectDone scene: pickers' button methods are called
 * directly, and each check compares which children of ThoMay are active with the static ids in
 * ControllerSaveTrangPhuc. The constructor loads the scene, waits and taps the shopkeeper's
 * bubble, so every test starts with the group open; going back and reopening must keep the saved
 * outfit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DressUpTests : EngineTest
{
    /// <summary>The shop after a sale, the shopkeeper's bubble tapped: the dress-up group is open.</summary>
    public DressUpTests()
    {
        Load("SelectDone");
        // The 1.2 s wait comes before the tap, which targets the first child of ChuquanThink.
        Engine.Run(1.2f);
        OpenDressUp();
    }

    static void OpenDressUp()
    {
        Engine.Tap(Find("ChuquanThink").transform.GetChild(0).position);
        Engine.Run(0.4f);
    }

    /// <summary>
    /// Names of ThoMay's active children starting with the given prefix; activeSelf ignores a
    /// hidden parent. With Mu3 on, Worn("Mu") gives { "Mu3" }, and the single-element expectations
    /// also prove no other item of that kind is shown.
    /// </summary>
    static string[] Worn(string kind) => Enumerable.Range(0, Find("ThoMay").transform.childCount)
        .Select(i => Find("ThoMay").transform.GetChild(i).gameObject).Where(g => g.name.StartsWith(kind) && g.activeSelf).Select(g => g.name).ToArray();

    /// <summary>
    /// Calls the picker's methods straight on its component, without simulated taps.
    /// </summary>
    static T Picker<T>(string name) => Find(name).GetComponent<T>();

    [Fact]
    public void TheShopkeepersOutfitIsSavedAndShownWhenGoingBack()
    {
        Assert.Equal("music1", Music.clip.name);
        // Opening the group moves the camera to x = 9 and plays music1; going back returns to x =
        // 0 and music3.
        Assert.Equal(9, Camera.main.transform.position.x);
        Assert.True(Shown("GrDressup"));
        Assert.True(DataSetting.IsAtDressScreen);

        Picker<SelectMu>("ThayMu").BtChon(3);
        Assert.Equal(new[] { "Mu3" }, Worn("Mu"));
        Assert.Equal(3, ControllerSaveTrangPhuc.idMu);
        Assert.NotNull(GameObject.Find("EffectChon(Clone)"));
        var sounds = Find("SoundGame").GetComponent<ConTrollerSound>();
        Assert.True(sounds.cuoi.isPlaying);
        Assert.False(sounds.noi.isPlaying);
        Assert.Contains("Cuoi", sounds.thoMay.GetComponent<Animator>().triggers);
        // The cuoi sound starts at once and noi only after a short delay, here within 0.15 s.
        Engine.Run(0.15f);
        Assert.True(sounds.noi.isPlaying);

        Picker<ThayVay>("ThoMay").BtThayVay(2);
        Picker<SelectCamTay>("CamTay").BtChon(4);
        Assert.Equal(new[] { "Vay2" }, Worn("Vay"));
        Assert.Equal(new[] { "CamTay4" }, Worn("CamTay"));

        Engine.Tap(At("BtBack"));
        Engine.Run(0.4f);
        Assert.Equal("music3", Music.clip.name);
        Assert.Equal(0, Camera.main.transform.position.x);
        Assert.False(Shown("GrDressup"));
        Assert.False(DataSetting.IsAtDressScreen);
        Assert.Equal(new[] { "Mu3" }, Worn("Mu"));
        Assert.Equal(new[] { "Vay2" }, Worn("Vay"));
    }

    [Fact]
    public void AShirtAfterADressBringsTheDefaultTrousersAndTheReverse()
    {
        Assert.Equal(new[] { "Vay0" }, Worn("Vay"));
        // Picking Quan while a dress is on sets idVay to 7 and brings Ao 1; idVay 7 marks the Ao
        // and Quan outfit, as the random test also relies on.
        Picker<ThayQuan>("ThayQuan").BtChon(3);
        Assert.Equal((7, 1, 3), (ControllerSaveTrangPhuc.idVay, ControllerSaveTrangPhuc.idAo, ControllerSaveTrangPhuc.idQuan));
        Engine.Tap(At("BtBack"));
        Engine.Run(0.4f);
        Assert.Equal(new[] { "Vay7" }, Worn("Vay"));
        Assert.Equal(new[] { "Ao1" }, Worn("Ao"));
        Assert.Equal(new[] { "Quan3" }, Worn("Quan"));
        OpenDressUp();
        Assert.True(Shown("GrDressup"));

        Picker<ThayVay>("ThoMay").BtThayVay(1);
        Picker<ThayAo>("ThayAo").BtChon(3);
        // Choosing Ao 3 after Vay 1 gives idVay 7 and the default Quan 1.
        Assert.Equal((7, 3, 1), (ControllerSaveTrangPhuc.idVay, ControllerSaveTrangPhuc.idAo, ControllerSaveTrangPhuc.idQuan));
        Assert.True(Shown("Quan1"));
        Assert.Equal(new[] { "Ao3" }, Worn("Ao"));

        Picker<ThayQuan>("ThayQuan").BtChon(4);
        // Changing Quan keeps the chosen Ao 3.
        Assert.Equal((7, 3, 4), (ControllerSaveTrangPhuc.idVay, ControllerSaveTrangPhuc.idAo, ControllerSaveTrangPhuc.idQuan));

        Picker<ThayVay>("ThoMay").BtThayVay(2);
        // A dress clears both Ao and Quan ids to 0, so the next Quan pick brings back Ao 1.
        Assert.Equal((2, 0, 0), (ControllerSaveTrangPhuc.idVay, ControllerSaveTrangPhuc.idAo, ControllerSaveTrangPhuc.idQuan));
        Picker<ThayQuan>("ThayQuan").BtChon(5);
        Assert.Equal((7, 1, 5), (ControllerSaveTrangPhuc.idVay, ControllerSaveTrangPhuc.idAo, ControllerSaveTrangPhuc.idQuan));
        Assert.True(Shown("Ao1"));
    }

    [Fact]
    public void OnePanelGrowsInTheOthersHideAndTheGroupsSwap()
    {
        Picker<MenuBadRoom>("MenuBadRoom").BtSeclect(1);
        Engine.Run(0.4f);
        // The chosen panel grows to (1, 1, 0); the others shrink to x = 0 and are hidden.
        Assert.Equal(new Vector3(1, 1, 0), Find("Panel1").transform.localScale);
        Assert.False(Shown("Panel0") || Shown("Panel2"));
        Assert.Equal(new Vector3(0, 1, 0), Find("Panel0").transform.localScale);

        Picker<CheckShowGR>("CheckShowGR").ShowMyGr();
        Engine.Run(0.6f);
        Assert.True(Shown("GrMenu0"));
        Assert.Equal(new Vector3(2, 0, 0), Find("GrMenu0").transform.localPosition);
        Assert.False(Shown("GrMenu1"));

        Engine.Tap(At("BtX"));
        Engine.Run(0.7f);
        // BtX is scaled to zero width but stays active.
        Assert.Equal(0, Find("BtX").transform.localScale.x);
        Assert.True(Shown("BtX"));
    }

    [Fact]
    public void TheRandomOutfitShowsWhatItSaved()
    {
        // Each seed makes the random pick reproducible; the final assert requires the eight seeds
        // to hit both a dress and the idVay 7 outfit, so both branches below are checked.
        bool dress = false, shirt = false;
        for (int seed = 0; seed < 8; seed++)
        {
            Random.InitState(seed);
            Engine.Tap(At("BtRanDom"));
            Engine.Run(0.4f);
            Assert.Equal(new[] { "Mu" + ControllerSaveTrangPhuc.idMu }, Worn("Mu"));
            Assert.Equal(new[] { "CamTay" + ControllerSaveTrangPhuc.idCamTay }, Worn("CamTay"));
            if (ControllerSaveTrangPhuc.idVay == 7)
            {
                shirt = true;
                Assert.Equal(new[] { "Ao" + ControllerSaveTrangPhuc.idAo }, Worn("Ao"));
                Assert.Equal(new[] { "Quan" + ControllerSaveTrangPhuc.idQuan }, Worn("Quan"));
            }
            else
            {
                dress = true;
                Assert.Equal(new[] { "Vay" + ControllerSaveTrangPhuc.idVay }, Worn("Vay"));
            }
        }
        Assert.True(dress && shirt);
    }
}
