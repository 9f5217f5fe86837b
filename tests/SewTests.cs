/*
 * Walks the QuanAo1 sewing scene through its stages. The player chalks the guide points in order,
 * cuts each piece along its points with the scissors, and picks a thread colour and puts it on the
 * needle. The player then pushes the machine along each stitch line until the finished garment
 * shows. The constructor sets dress 1 and loads the scene. Helpers chain the stages so a test
 * starts where earlier ones end: ChalkDone, ScissorsOut, Thread and Threaded. Trace holds the
 * pointer while moving it through named points, and Push moves the machine by a fixed step per
 * frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SewTests : EngineTest
{
    public SewTests()
    {
        DataSetting.IdDressValue = 1;
        Load("QuanAo1");
    }

    static Color Colour(string name) => Find(name).GetComponent<SpriteRenderer>().color;

    /// <summary>Holds the item at its place and moves it through the points, a few frames each.</summary>
    static void Trace(string item, params string[] points)
    {
        Engine.Press(At(item));
        var from = At(item);
        foreach (var p in points)
        {
            var to = At(p);
            // Vector3.Lerp clamps t at 1, so moves 8 to 10 all land on the point itself and hold
            // the pointer there for three frames.
            for (int i = 1; i <= 10; i++) Engine.Move(Vector3.Lerp(from, to, i / 8f));
            from = to;
        }
    }

    static void ChalkDone()
    {
        // Dropping the chalk box at the origin brings out the chalk.
        Engine.Drag(At("PhanHop"), Vector3.zero);
        Trace("Phan", "Diem0", "Diem1", "Diem2", "Diem3");
        Engine.Release();
    }

    [Fact]
    public void ChalkingThePointsInOrderFadesTheGuidesAndLaterReadiesTheScissors()
    {
        Assert.True(Find("PhanHop").GetComponent<Collider2D>().enabled);
        Engine.Drag(At("PhanHop"), Vector3.zero);
        Assert.True(Shown("Phan"));
        Engine.Run(1.1f);
        // By 1.1 seconds the box has gone to its parked spot at (-6, -3, -1).
        Assert.Equal(new Vector3(-6, -3, -1), At("PhanHop"));

        Trace("Phan", "Diem0", "Diem1", "Diem2", "Diem3");
        Assert.All(new[] { "Diem0", "Diem3", "So2" }, p => Assert.Equal(Color.red, Colour(p)));
        Assert.True(Shown("Duong1") && Shown("Duong2") && Shown("Duong3"));
        var smile = Find("SoundSmile").GetComponent<AudioSource>();
        // Still 1 after the pointer passes back over Diem2, so a point already done plays no
        // second sound.
        Assert.Equal(1, smile.playCount);
        Engine.Run(1.1f);
        Engine.Move(At("Diem2"));
        Engine.Step();
        Assert.Equal(1, smile.playCount);
        Engine.Release();
        Engine.Step();
        // Releasing after every point is done removes the chalk and the hint cursor and shows the
        // done effect.
        Assert.Null(Find("Phan"));
        Assert.False(Shown("Cusor"));
        Assert.True(Find("EffPhanDone(Clone)").activeSelf);
        Engine.Run(3.8f);
        // At 3.8 seconds the guide group is empty and the note group hidden. By 4.1 seconds the
        // cutting lines, notes and scissors box are ready.
        Assert.Equal(0, Find("GrPhacthao").transform.childCount);
        Assert.False(Shown("GrPointNote"));
        Assert.False(Find("KeoHop").GetComponent<Collider2D>().enabled);
        Engine.Run(0.3f);
        Assert.True(Shown("GrDuongchicat") && Shown("GrPointNote"));
        Assert.True(Find("KeoHop").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void APointOutOfOrderCountsForNothingAndAnEarlyReleaseBringsTheHintBack()
    {
        Engine.Drag(At("PhanHop"), Vector3.zero);
        // Starting at Diem1 skips Diem0, so Diem1 stays white. Tracing again from Diem0 turns it
        // red.
        Trace("Phan", "Diem1");
        Assert.Equal(Color.white, Colour("Diem1"));
        Trace("Phan", "Diem0", "Diem1", "Diem2");
        Assert.Equal(Color.red, Colour("Diem1"));
        Assert.False(Shown("Cusor"));
        Engine.Release();
        // After an early release the hint comes back between 1 and 1.2 seconds, and the chalk
        // stays out.
        Engine.Run(1);
        Assert.False(Shown("Cusor"));
        Engine.Run(0.2f);
        Assert.True(Shown("Cusor"));
        Assert.True(Shown("Phan"));
    }

    /// <summary>The chalk is done, the scissors box is dropped on the cloth: the scissors show.</summary>
    static void ScissorsOut()
    {
        ChalkDone();
        // 4.2 seconds covers the 4.1 seconds until the scissors box is enabled.
        Engine.Run(4.2f);
        Engine.Drag(At("KeoHop"), Vector3.zero);
        Engine.Run(1.1f);
    }

    [Fact]
    public void CuttingEveryPieceShowsNextAndTheScissorsGoEvenHeldAndNextOpensTheThread()
    {
        ScissorsOut();
        Assert.True(Shown("KeoCat"));
        // Cutting piece 0 through its three points turns its thread line red. Mieng0 is gone by
        // 0.6 seconds, and the next piece's points and line appear by 1.1.
        Trace("KeoCat", "DiemCat0_0", "DiemCat0_1", "DiemCat0_2");
        Assert.Equal(Color.red, Colour("Chi0_1"));
        Engine.Run(0.6f);
        Assert.Null(Find("Mieng0"));
        Assert.False(Shown("RootDiemCat1"));
        Engine.Run(0.5f);
        Assert.True(Shown("RootDiemCat1") && Shown("RootDuong1"));
        Assert.False(Shown("BtNext"));

        Trace("KeoCat", "DiemCat1_0", "DiemCat1_1", "DiemCat1_2");
        Engine.Run(0.6f);
        Assert.Null(Find("Mieng1"));
        // BtNext appears only after the last piece. The scissors are removed even though the
        // pointer is still held.
        Assert.True(Shown("BtNext"));
        Assert.Null(Find("KeoCat"));
        Assert.True(Find("EffCatDone(Clone)").activeSelf);
        Assert.True(Find("SoundSmile").GetComponent<AudioSource>().isPlaying);
        Engine.Release();

        Engine.Tap(At("BtNext"));
        Engine.Run(1.3f);
        // The thread dialog has opened to full scale by 1.3 seconds.
        Assert.Equal(Vector3.one, Find("GuiChonKimkhau").transform.localScale);
        Engine.Tap(At("BtDo"));
        Engine.Run(2.3f);
        Engine.Drag(At("ChiDo"), new Vector3(3.5f, 0));
        Assert.Equal(Find("BoxKim").transform, Find("ChiDo").transform.parent);
    }

    [Fact]
    public void ReleasingBeforeAPieceIsDoneRollsItBackAndOrderCounts()
    {
        ScissorsOut();
        Trace("KeoCat", "DiemCat0_1");
        // Cutting DiemCat0_1 first counts for nothing, so it stays white.
        Assert.Equal(Color.white, Colour("DiemCat0_1"));
        Trace("KeoCat", "DiemCat0_0", "DiemCat0_1");
        Assert.Equal(Color.red, Colour("Chi0_0"));
        // Releasing mid-piece turns its points and line white again and disables the scissors.
        // They are usable again by 1.1 seconds.
        Engine.Release();
        Assert.Equal(Color.white, Colour("DiemCat0_0"));
        Assert.Equal(Color.white, Colour("Chi0_0"));
        Assert.False(Find("KeoCat").GetComponent<Collider2D>().enabled);
        Engine.Run(1.1f);
        Trace("KeoCat", "DiemCat0_0", "DiemCat0_1", "DiemCat0_2");
        Engine.Run(0.6f);
        Assert.Null(Find("Mieng0"));
    }

    [Fact]
    public void ADraggedItemReleasedOffItsTargetSlidesHomeAndOnlyOneIsHeldAtATime()
    {
        var home = At("PhanHop");
        Engine.Drag(home, new Vector3(-6, 3));
        // While the box flies back its collider is off, so the second drag leaves it alone. It is
        // home and enabled by 1.1 seconds.
        Assert.False(Find("PhanHop").GetComponent<Collider2D>().enabled);
        Engine.Drag(At("PhanHop"), new Vector3(-6, 4));
        Engine.Run(1.1f);
        Assert.Equal(home, At("PhanHop"));
        Assert.True(Find("PhanHop").GetComponent<Collider2D>().enabled);

        // KeoHop is placed on the same spot and enabled so both boxes are under the pointer.
        // Exactly one of them moves.
        Find("KeoHop").transform.position = home;
        Find("KeoHop").GetComponent<Collider2D>().enabled = true;
        Engine.Drag(home, new Vector3(-6, 3));
        Assert.Single(new[] { "PhanHop", "KeoHop" }, n => At(n) != home);
    }

    static void Thread(string colour)
    {
        // BtNext is forced visible so the thread dialog can be reached without cutting.
        Find("BtNext").SetActive(true);
        Engine.Tap(At("BtNext"));
        Engine.Run(1.3f);
        Engine.Tap(At("Bt" + colour));
        Engine.Run(2.3f);
    }

    /// <summary>The thread chosen and dragged onto the needle box: the machine and cloth are ready.</summary>
    static void Threaded(string colour)
    {
        Thread(colour);
        Engine.Drag(At("Chi" + colour), new Vector3(3.5f, 0));
        Engine.Run(3.7f);
    }

    [Fact]
    public void AThreadColourColoursTheLinesAndOnTheNeedleItReadiesTheCloth()
    {
        Find("BtNext").SetActive(true);
        Engine.Tap(At("BtNext"));
        Engine.Run(1.3f);
        Assert.Equal(Vector3.one, Find("GuiChonKimkhau").transform.localScale);
        Engine.Tap(At("BtDo"));
        Engine.Run(0.3f);
        Assert.True(Shown("KimDo") && Shown("ChiDo") && Shown("BlackBG"));
        Assert.All(Enumerable.Range(0, 3), j => Assert.Equal(Color.red, Find("Mui4_" + j).GetComponent<SpriteRenderer>().color));
        Engine.Run(0.4f);
        Assert.Equal(0, Find("GuiChonKimkhau").transform.localScale.x);
        Engine.Run(1.6f);
        // By 2.3 seconds the thread has settled at (-3, 0, -1), draggable, with its help shown.
        Assert.Equal(new Vector3(-3, 0, -1), At("ChiDo"));
        Assert.True(Find("ChiDo").GetComponent<Collider2D>().enabled);
        Assert.True(Shown("HelpKimDo"));

        Engine.Drag(At("ChiDo"), new Vector3(3.5f, 0));
        // Dropped on the needle area, the thread is parented to BoxKim at once. By 1.1 seconds it
        // sits at local (1, 0, 0).
        Assert.Equal(Find("BoxKim").transform, Find("ChiDo").transform.parent);
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(1, 0, 0), Find("ChiDo").transform.localPosition);
        Assert.True(Shown("KimTrenMayDo"));
        Assert.False(Shown("BlackBG"));
        Assert.Null(Find("KimDo"));
        Engine.Run(2.3f);
        Assert.False(Shown("GrMaykhau"));
        Engine.Run(0.3f);
        Assert.True(Shown("GrMaykhau"));
        Assert.Equal(Vector3.one, Find("KimTrenMayDo").transform.localScale);

        // SetPositionDefault returns the thread to its start, (-6, 2, -1) in local space.
        Find("ChiDo").GetComponent<TweenManager>().SetPositionDefault();
        Assert.Equal(new Vector3(-6, 2, -1), Find("ChiDo").transform.localPosition);
    }

    [Fact]
    public void TheThreadDialogOpensOnlyOnce()
    {
        Thread("Vang");
        Assert.Equal(Color.yellow, Find("Mui0_0").GetComponent<SpriteRenderer>().color);
        Engine.Tap(At("BtNext"));
        Engine.Run(1.3f);
        // A second Next tap leaves the dialog shut at scale 0.
        Assert.Equal(0, Find("GuiChonKimkhau").transform.localScale.x);
    }

    static DragVaiCanmay Machine => Find("MayKhau").GetComponent<DragVaiCanmay>();

    /// <summary>Holds the machine and moves the pointer by step each frame, for frames frames or until the line changes.</summary>
    static void Push(Vector3 step, int frames, bool untilNextLine = false)
    {
        var machine = Machine;
        // The current line is read from machine.dir. With untilNextLine set, the loop stops on the
        // first frame that dir differs.
        var line = machine.dir;
        var p = At("MayKhau");
        Engine.Press(p);
        // Each move adds step to p, so the pointer travels frames times step in all.
        for (int i = 0; i < frames && !(untilNextLine && machine.dir != line); i++) Engine.Move(p += step);
        Engine.Release();
    }

    [Fact]
    public void SewingTheNineLinesShowsTheFinishedGarment()
    {
        Threaded("Xanh");
        Assert.Equal(DragVaiCanmay.DirectDrag.Up, Machine.dir);
        Assert.True(Shown("HelpDir0"));
        var machine = Machine;
        // Each entry of Scenes.Stitches gives a direction. 0.1 units per frame, up to 100 frames,
        // must finish that line and move dir on.
        foreach (var stitch in Scenes.Stitches)
        {
            var line = machine.dir;
            Push(stitch.normalized * 0.1f, 100, true);
            Assert.NotEqual(line, machine.dir);
        }
        Engine.Step();
        Assert.True(Shown("GrQuanAoHoanthien"));
        Assert.Null(Find("GrMaykhau"));
        Assert.True(Shown("Mui8_0") && Shown("Mui0_1"));
    }

    [Fact]
    public void OnlyADragTheLinesWayMovesTheMachineAndEightStepsShowAPiece()
    {
        Threaded("Xanh");
        var start = At("MayKhau");
        // Pushing left, or up by only 0.03 per frame, leaves the machine exactly where it was.
        Push(new Vector3(-0.1f, 0), 20);
        Push(new Vector3(0, 0.03f), 20);
        Assert.Equal(start, At("MayKhau"));

        Push(new Vector3(0, 0.1f), 16);
        // Sixteen pushes of 0.1 upward move it by 0.8, to three places, and show Mui0_0. Two more
        // show Mui0_1.
        Assert.Equal(0.8f, At("MayKhau").y - start.y, 3);
        Assert.True(Shown("Mui0_0"));
        Assert.False(Shown("Mui0_1"));
        Push(new Vector3(0, 0.1f), 2);
        Assert.True(Shown("Mui0_1"));
    }
}
