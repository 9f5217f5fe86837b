/*
 * Drives the CatDo scene through simulated pointer input, slider values and game time: a fabric
 * swatch dropped on the table, then the ruler, then the scissors on the line, and finally the
 * garment scene that reads the saved choices. The helpers chain: DropSwatch drags and waits,
 * Measure builds on it, and SlideTo sets the slider and lets one frame react.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CutTests : EngineTest
{
    /// <summary>
    /// Runs after the base constructor has reset the engine and static game state, so every test
    /// starts on a freshly loaded CatDo.
    /// </summary>
    public CutTests() { Load("CatDo"); }

    static void DropSwatch(int id)
    {
        Engine.Drag(At("Vai" + id), Vector3.zero);
        // 0.4 s of game time lets the dropped swatch settle before the caller asserts on it.
        Engine.Run(0.4f);
    }

    static Slider Ruler => Find("ThuocDo").GetComponent<Slider>();

    static void SlideTo(float value)
    {
        Ruler.value = value;
        // The game reacts to the new value only when a frame runs, so each assertion after SlideTo
        // sees the updated ruler.
        Engine.Step();
    }

    /// <summary>Fabric chosen, ruler button dropped on the table: the ruler shows.</summary>
    static void Measure()
    {
        DropSwatch(2);
        // With DropSwatch's 0.4 s this waits 0.6 s, past the 0.5 s after which the first test
        // finds the ruler button's collider enabled, so the drag that follows is taken.
        Engine.Run(0.2f);
        Engine.Drag(At("BtThuoc"), Vector3.zero);
        Engine.Run(0.2f);
    }

    [Fact]
    public void ASwatchOnTheTableSetsTheFabricAndUnlocksTheRuler()
    {
        // Checked right after the first frame, before any input.
        Assert.Equal("music4", Music.clip.name);
        var home = At("Vai10");
        Engine.Press(home);
        // Ten equal steps with i / 10f; the tenth lands exactly on the origin, where the table is.
        for (int i = 1; i <= 10; i++) Engine.Move(Vector3.Lerp(home, Vector3.zero, i / 10f));
        Engine.Release();
        Assert.Equal(4, PlayerPrefs.GetInt("ColorValue"));
        Assert.Equal(2, PlayerPrefs.GetInt("PaternValue"));
        Assert.Equal(10, CSAo.maMau);
        Assert.Equal("vai10", Find("Ban").GetComponent<SpriteRenderer>().sprite.name);
        // Just after the drop the ruler button is still locked; it unlocks only once the swatch
        // has flown home, 0.5 s later.
        Assert.False(Find("BtThuoc").GetComponent<Collider2D>().enabled);
        Engine.Run(0.5f);
        Assert.Equal(home, At("Vai10"));
        Assert.True(Find("BtThuoc").GetComponent<Collider2D>().enabled);
        Assert.True(Find("BtThuoc").GetComponent<Keobt>().enabled);
    }

    /// <summary>
    /// Each row is swatch id, expected ColorValue, expected PaternValue.
    /// </summary>
    [Theory]
    [InlineData(3, 3, 0)]
    [InlineData(7, 1, 1)]
    [InlineData(11, 5, 2)]
    public void EachSwatchGivesItsColourAndPattern(int id, int color, int pattern)
    {
        DropSwatch(id);
        // Both prefs are compared as one tuple, so a failure shows the pair.
        Assert.Equal((color, pattern), (PlayerPrefs.GetInt("ColorValue"), PlayerPrefs.GetInt("PaternValue")));
    }

    [Fact]
    public void ASwatchOrScissorsDroppedElsewhereFlyBackAndCanBeUsedAgain()
    {
        var home = At("Vai5");
        // (5, -2) is off the table, so the swatch must fly back and leave the table sprite
        // unchanged.
        Engine.Drag(home, new Vector3(5, -2));
        Engine.Run(0.4f);
        Assert.Equal(home, At("Vai5"));
        Assert.Equal("Ban", Find("Ban").GetComponent<SpriteRenderer>().sprite.name);
        // The same swatch then still works, proving the miss did not lock it.
        DropSwatch(5);
        Assert.Equal(5, PlayerPrefs.GetInt("ColorValue"));

        Engine.Run(0.2f);
        Engine.Drag(At("BtThuoc"), Vector3.zero);
        // 0.6 is above the 0.571 threshold tested below, so the scissors can be picked up.
        SlideTo(0.6f);
        var scissors = At("Keo");
        Engine.Drag(scissors, new Vector3(5, 3));
        Engine.Run(0.4f);
        Assert.Equal(scissors, At("Keo"));
        // After flying home from (5, 3) the scissors still cut when dropped on the line at (0,
        // -0.5).
        Engine.Drag(scissors, new Vector3(0, -0.5f));
        Assert.False(Find("DuongLine").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void TheRulerFillsLightsOneLineABandAndMakesTheScissorsUsableFrom057()
    {
        Measure();
        Assert.True(Shown("ThuocDo"));
        Assert.False(Find("BtThuoc").GetComponent<Collider2D>().enabled);
        Engine.Run(1);
        // After a second the drag script is removed from the button, not just disabled.
        Assert.Null(Find("BtThuoc").GetComponent<Keobt>());

        SlideTo(0.3f);
        // At a slider value of 0.3 the fill reads 0.35 to three decimals, so the image fill is not
        // the raw slider value.
        Assert.Equal(0.35f, Find("BgThuoc").GetComponent<Image>().fillAmount, 3);
        Assert.Null(Find("HdDo"));
        // Of Line0 to Line8 exactly Line1 is lit at 0.3; at 0.25 none is.
        Assert.Equal(new[] { "Line1" }, Enumerable.Range(0, 9).Select(k => "Line" + k).Where(Shown).ToArray());
        Assert.False(Find("Keo").GetComponent<Collider2D>().enabled);
        SlideTo(0.25f);
        Assert.DoesNotContain(Enumerable.Range(0, 9), k => Shown("Line" + k));

        // 0.571 enables the scissors' collider, drag script and animator and shows the hint; 0.56
        // turns all of them off again, so the threshold lies between the two.
        SlideTo(0.571f);
        var keo = Find("Keo");
        Assert.True(keo.GetComponent<Collider2D>().enabled && keo.GetComponent<Keobt>().enabled && keo.GetComponent<Animator>().enabled);
        Assert.True(Shown("HdLayKeo"));
        Assert.True(Shown("Line4"));
        SlideTo(0.56f);
        Assert.False(keo.GetComponent<Collider2D>().enabled || keo.GetComponent<Keobt>().enabled || keo.GetComponent<Animator>().enabled);
        Assert.False(Shown("HdLayKeo"));
    }

    [Fact]
    public void ScissorsOnTheLineCutOnceThenTheGarmentOpensThroughLoading()
    {
        // Chooses which QuanAo scene the loading screen must open after the cut.
        DataSetting.IdDressValue = 4;
        Measure();
        SlideTo(0.7f);
        var home = At("Keo");
        Engine.Drag(home, new Vector3(0, -0.5f));
        // One cut disables the line's collider, the ThuocDo script and the slider, so no second
        // cut or ruler change can follow.
        Assert.False(Find("DuongLine").GetComponent<Collider2D>().enabled);
        Assert.False(Find("ThuocDo").GetComponent<ThuocDo>().enabled);
        Assert.False(Ruler.enabled);
        Assert.True(Find("DuongLine").GetComponent<Animator>().enabled);
        Engine.Run(0.4f);
        Assert.Equal(home, At("Keo"));

        // The play count is taken as a baseline so the check below needs exactly one more laugh.
        var laughs = Find("SoundGame").GetComponent<ConTrollerSound>().cuoi.playCount;
        Engine.Run(1.7f);
        Assert.Equal(laughs + 1, Find("SoundGame").GetComponent<ConTrollerSound>().cuoi.playCount);
        Engine.Run(1);
        Assert.Equal("Loading", Engine.CurrentScene);
        Assert.Equal("QuanAo4", Loading.NextScreen);
        // Assert.Single with a value passes only if "Loading" appears exactly once, so the scene
        // was not loaded twice.
        Assert.Single(Engine.LoadedScenes, "Loading");
    }

    [Fact]
    public void TheGarmentSceneShowsTheOrderedModelInTheChosenColourAndPattern()
    {
        DataSetting.IdDressValue = 3;
        // The swatch's choices are read back after loading QuanAo3 directly, so they must outlive
        // the scene change.
        DropSwatch(10);
        Engine.LoadScene("QuanAo3");
        Engine.Step();
        Assert.Equal(new[] { "Ao3" }, Enumerable.Range(1, 12).Select(k => "Ao" + k).Where(Shown).ToArray());
        // Swatch 10 gave ColorValue 4, so the shirt is tinted with entry 4 of the colour table and
        // masked with pattern 2.
        Assert.Equal(Scenes.Colors[4], Find("Ao3").GetComponent<SpriteRenderer>().color);
        Assert.Equal("patern2", Find("Ao3").transform.GetChild(0).GetComponent<SpriteMask>().sprite.name);
        Assert.Equal("mauao10", Find("CSAo").GetComponent<SpriteRenderer>().sprite.name);
    }
}
