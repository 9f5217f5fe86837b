/*
 * Exercises the QuanAo2 finishing scene: sewing three buttons onto their slots, ironing and
 * washing by holding tools on marks, placing prints from the CanhTu bar, saving a photo as a PNG
 * and the scripts that leave the scene. Helpers build on each other: SewOn opens the bar and
 * drags, AllButtons sews all three and waits, and IronAndWash continues from there. Photo tests
 * snapshot the save folder and delete only the PNG files they add.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FinishTests : EngineTest
{
    public FinishTests()
    {
        // Set before Load so the scene's first frame reads the chosen dress.
        DataSetting.IdDressValue = 2;
        Load("QuanAo2");
    }

    static void Open()
    {
        // Each tap toggles the button bar; the second test shows a second tap closing it.
        Engine.Tap(At("BtCuc"));
        Engine.Step();
    }

    /// <summary>Opens the bar and drags button k along the bar, then up onto slot k.</summary>
    static void SewOn(int k)
    {
        Open();
        var from = At("CucDinh" + k);
        var slot = At("DiemCuc" + k);
        Engine.Press(from);
        // The tenth step reaches (slot.x, from.y), exactly where the upward leg starts, so the
        // pointer never jumps.
        for (int i = 1; i <= 10; i++) Engine.Move(Vector3.Lerp(from, new Vector3(slot.x, from.y), i / 10f));
        for (int i = 1; i <= 10; i++) Engine.Move(Vector3.Lerp(new Vector3(slot.x, from.y), slot, i / 10f));
        Engine.Release();
    }

    static void AllButtons()
    {
        for (int k = 0; k < 3; k++) SewOn(k);
        // 1.1 s is the wait after which the first test finds ThanhMenu enabled once the third
        // button is on.
        Engine.Run(1.1f);
    }

    [Fact]
    public void EveryButtonOnItsSlotOpensTheMenu()
    {
        SewOn(0);
        Assert.Null(GameObject.Find("HdBam"));
        // A sewn button is reparented to its slot, whose sprite is hidden, and after 0.4 s sits on
        // it at local scale (0.5, 0.5, 0).
        Assert.Equal(Find("DiemCuc0").transform, Find("CucDinh0").transform.parent);
        Assert.False(Find("DiemCuc0").GetComponent<SpriteRenderer>().enabled);
        Assert.NotNull(GameObject.Find("PhaoHoa(Clone)"));
        Engine.Run(0.4f);
        Assert.Equal(At("DiemCuc0"), At("CucDinh0"));
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), Find("CucDinh0").transform.localScale);

        SewOn(1);
        Engine.Run(1.1f);
        // The menu stays off after two buttons and turns on only with the third.
        Assert.False(Find("ThanhMenu").GetComponent<ThanhMenu>().enabled);
        SewOn(2);
        Engine.Run(1.1f);
        Assert.True(Find("ThanhMenu").GetComponent<ThanhMenu>().enabled);
    }

    [Fact]
    public void BtCucOpensAndClosesTheBarAndAButtonDroppedOffASlotIsGone()
    {
        Open();
        Assert.NotNull(GameObject.FindGameObjectWithTag("Xoa"));
        Assert.True(Shown("HdLayCuc"));
        Open();
        // The bar is found by its "Xoa" tag, so its absence shows it was removed.
        Assert.Null(GameObject.FindGameObjectWithTag("Xoa"));
        Assert.False(Shown("HdLayCuc"));
        Assert.Equal(0, Find("BtCuc").GetComponent<BtCuc>().count);

        Open();
        // (4.5, 3) is off every slot, so the button is destroyed, the bar closes and the count
        // stays 0.
        Engine.Drag(At("CucDinh1"), new Vector3(4.5f, 3));
        Engine.Step();
        Assert.Null(Find("CucDinh1"));
        Assert.Null(GameObject.FindGameObjectWithTag("Xoa"));
        Assert.Equal(0, Find("BtCuc").GetComponent<BtCuc>().count);
        Assert.True(Find("BtCuc").GetComponent<Animator>().enabled);
    }

    static void Hold(string tool, string mark, float seconds)
    {
        Engine.Press(At(tool));
        // The start is re-read each step, so the last step lands on the mark wherever the tool has
        // moved; the press stays down through Run so the time counts as holding.
        for (int i = 1; i <= 10; i++) Engine.Move(Vector3.Lerp(At(tool), At(mark), i / 10f));
        Engine.Run(seconds);
    }

    static void IronAndWash()
    {
        AllButtons();
        // With AllButtons' 1.1 s this waits 2.6 s, past the 0.5 + 1 s after which the tools'
        // colliders are found enabled.
        Engine.Run(1.5f);
        Hold("BanLa", "NepNhan", 2.7f);
        Engine.Release();
        Hold("MayGiat", "VetBan", 2.7f);
        Engine.Release();
    }

    [Fact]
    public void IroningAndWashingBringThePrintTable()
    {
        AllButtons();
        Engine.Step();
        Assert.Null(Find("GrBtCuc"));
        Assert.True(Shown("GrVet") && Shown("BanLa"));
        // Both DungCu tools lose their collider and animator once the buttons are done.
        Assert.All(new[] { "DungCu0", "DungCu1" }, n => Assert.False(Find(n).GetComponent<Collider2D>().enabled || Find(n).GetComponent<Animator>().enabled));
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, Find("DungCu1").transform.localScale);
        Assert.True(Shown("MayGiat"));
        Assert.False(Find("BanLa").GetComponent<Collider2D>().enabled);
        Engine.Run(1);
        Assert.True(Find("BanLa").GetComponent<Collider2D>().enabled && Find("MayGiat").GetComponent<Collider2D>().enabled);

        // 2.3 s of holding shows the steam and fades NepNhan; 0.4 s more finishes ironing and
        // removes BanLa, so IronAndWash holds 2.7 s.
        Hold("BanLa", "NepNhan", 2.3f);
        Assert.True(Shown("KhoiLa"));
        Assert.False(Shown("ImgBanLa"));
        Assert.True(Find("NepNhan").GetComponent<SpriteRenderer>().color.a < 0.1f);
        Engine.Run(0.4f);
        Assert.True(Shown("ImgBanLa"));
        Assert.Null(Find("BanLa"));
        Engine.Release();
        Engine.Run(5);
        // Ironing alone does not bring the print table, even 5 s later.
        Assert.False(Shown("BgInHoa"));

        Hold("MayGiat", "VetBan", 2.7f);
        Engine.Release();
        Assert.True(Shown("ImgMayGiat"));
        Engine.Run(3.1f);
        Assert.True(Shown("BgInHoa"));
        Assert.Null(Find("BgDinhCuc"));
        // 3.1 s after washing the old group is gone, ControllerAo sits at (0.38, 0, 0) and the
        // shirt accepts drops.
        Assert.Equal(new Vector3(0.38f, 0, 0), At("ControllerAo"));
        Assert.True(Find("CSAo").GetComponent<Collider2D>().enabled);
        Engine.Run(1);
        Assert.True(Shown("GrInHoa"));
        Assert.Null(Find("ChuyenMan"));
    }

    static CanhTu Bar => Find("CanhTu").GetComponent<CanhTu>();

    [Fact]
    public void APrintOnTheShirtStaysAndShowsThePhotoButtonOneOffItIsGone()
    {
        IronAndWash();
        Engine.Run(4.2f);
        Bar.Click(0);
        Engine.Step();
        // The opened bar is a child of CanhTu.
        Assert.Equal(Find("CanhTu").transform, GameObject.FindGameObjectWithTag("Xoa").transform.parent);
        Engine.Drag(At("HinhIn0"), At("CSAo"));
        Assert.True(Shown("BtChupAnh"));
        // A print placed on the shirt is moved to z = -3.
        Assert.Equal(-3, At("HinhIn0").z);
        Assert.NotNull(GameObject.Find("PhaoHoa(Clone)"));

        Bar.Click(0);
        Engine.Step();
        Bar.BtDown();
        Engine.Step();
        Assert.Null(GameObject.FindGameObjectWithTag("Xoa"));
        Bar.Click(0);
        Engine.Step();
        var bar = GameObject.FindGameObjectWithTag("Xoa");
        // Child 1 of the bar is a second print, used to test a drop off the shirt.
        var lost = bar.transform.GetChild(1).gameObject;
        Engine.Drag(lost.transform.position, new Vector3(-5, 3));
        Engine.Step();
        // == is used, not Assert.Null, because the variable still holds the reference; only
        // Object's equality can report it destroyed.
        Assert.True(lost == null);
        // The photo button stays because HinhIn0 is still on the shirt; removing that one below
        // hides it.
        Assert.True(Shown("BtChupAnh"));

        Engine.Drag(At("HinhIn0"), new Vector3(-5, 3));
        Engine.Step();
        Assert.False(Shown("BtChupAnh"));
    }

    [Fact]
    public void ThePhotoIsSavedAsAPngAndTheFirstSaveOpensTheChecklist()
    {
        // Files already in the folder are excluded so only this test's PNGs are checked and
        // deleted.
        var before = Directory.GetFiles(Application.persistentDataPath, "*.png");
        // Activated directly, skipping the print steps.
        Find("BtChupAnh").SetActive(true);
        Engine.Tap(At("BtChupAnh"));
        Engine.Run(0.4f);
        Assert.False(Shown("GrBT1") || Shown("GrBT2"));
        Assert.True(Shown("GrCapture"));
        Assert.Equal("cap", Find("BGScreen").GetComponent<AudioSource>().clip.name);
        Assert.Equal(64, Find("KhungHinh").GetComponent<SpriteRenderer>().sprite.texture.width);

        Engine.Tap(At("BtSave"));
        Engine.Run(0.4f);
        var saved = Directory.GetFiles(Application.persistentDataPath, "*.png").Except(before).ToArray();
        // finally deletes the new files even when an assertion fails.
        try
        {
            var png = File.ReadAllBytes(Assert.Single(saved));
            // The first four bytes must match the start of the PNG signature.
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
            // Width and height are big-endian at bytes 16 to 19 and 20 to 23; only the two low
            // bytes are read, so 64 is stored as 0x00 0x40 and gives 64.
            Assert.Equal((64, 48), (png[19] | png[18] << 8, png[23] | png[22] << 8));
        }
        finally { foreach (var f in saved) File.Delete(f); }
        // Only the first save opens the checklist; the second save below leaves it closed.
        Assert.True(Shown("PopupChecklist"));
        Assert.Equal("checklist", Find("BGScreen").GetComponent<AudioSource>().clip.name);
        Assert.True(Shown("GrBT1"));
        Assert.False(Shown("GrCapture"));

        Engine.Tap(At("BtChecklist"));
        Engine.Run(1.4f);
        Assert.True(Shown("PopupFinish"));
        Assert.False(Shown("PopupChecklist") || Shown("BtNextMoney"));
        Assert.Equal("finish", Find("BGScreen").GetComponent<AudioSource>().clip.name);

        Engine.Tap(At("BtChupAnh"));
        Engine.Run(0.4f);
        Engine.Tap(At("BtSave"));
        Engine.Run(0.4f);
        // The extra PNGs are removed before the last assert so a failure leaves no files behind.
        foreach (var f in Directory.GetFiles(Application.persistentDataPath, "*.png").Except(before)) File.Delete(f);
        Assert.False(Shown("PopupChecklist"));
    }

    [Fact]
    public void ClosingThePreviewShowsTheButtonsUnlessTimeIsStopped()
    {
        Find("BtChupAnh").SetActive(true);
        Engine.Tap(At("BtChupAnh"));
        Engine.Run(0.4f);
        Engine.Tap(At("BtClose"));
        Engine.Run(0.4f);
        // Closing the preview sets the animator's "state" to 1; the CloseCap event then decides
        // what shows.
        Assert.Equal(1, Find("GrCapture").GetComponent<Animator>().GetInteger("state"));
        Time.timeScale = 0;
        // With time stopped, the event leaves the capture group on screen.
        Build.AnimationEvent("GrCapture", "CloseCap");
        Assert.True(Shown("GrCapture"));
        Time.timeScale = 1;
        // Time scale is back to 1 for this call, which hides the capture and shows both button
        // groups.
        Build.AnimationEvent("GrCapture", "CloseCap");
        Assert.False(Shown("GrCapture"));
        Assert.True(Shown("GrBT1") && Shown("GrBT2"));
    }

    [Fact]
    public void EachNextScreenScriptReachesItsScene()
    {
        Engine.Tap(At("BtNextMoney"));
        Engine.Run(0.4f);
        Assert.Equal(("Loading", "Money"), (Engine.CurrentScene, Loading.NextScreen));

        Load("QuanAo2");
        Engine.Tap(At("BtBackHome"));
        Engine.Run(0.4f);
        Assert.Equal("Home", Engine.CurrentScene);

        Load("QuanAo2");
        // FishScreenMoney goes to SelectDone and sets the finish flag.
        Find("BtNextMoney").SendMessage("FishScreenMoney");
        Engine.Step();
        Assert.Equal("SelectDone", Engine.CurrentScene);
        Assert.True(DataSetting.IsFinishScreenMoney);

        Load("QuanAo2");
        // Cleared so the asserts below prove that ShowPopupFinish itself sets the next screen.
        Loading.NextScreen = null;
        Find("FinishScreen").SendMessage("ShowPopupFinish");
        // At 2.2 s the scene is still QuanAo2; by 2.4 s the popup has moved on to Loading for
        // Money.
        Engine.Run(2.2f);
        Assert.Equal("QuanAo2", Engine.CurrentScene);
        Engine.Run(0.2f);
        Assert.Equal(("Loading", "Money"), (Engine.CurrentScene, Loading.NextScreen));

        Load("QuanAo2");
        Loading.NextScreen = null;
        Find("FinishScreen").SendMessage("ShowPopupFinish");
        Engine.Step();
        // Tapping BtLoadScene reaches the same Loading and Money pair without the wait.
        Engine.Tap(At("BtLoadScene"));
        Engine.Run(0.4f);
        Assert.Equal(("Loading", "Money"), (Engine.CurrentScene, Loading.NextScreen));
    }
}
