/*
 * Tests drive the shop scenes through a scripted engine by loading "Select" or "SelectDone",
 * pressing, moving and releasing the pointer, and advancing time, then check which objects are
 * shown and what the static DataSetting flags hold. Vacuum drags the Mayhutbui object over scrap
 * points, and NextCustomer steps frame by frame until a buyer name appears for the first time.
 * DataSetting is static, so tests set its flags before Load to choose who is standing, and read
 * them afterwards to see what the scene changed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : EngineTest
{
    /// <summary>
    /// The three scrap positions; Vacuum aims 0.6 units above each one.
    /// </summary>
    static readonly Vector3[] Scraps = { new Vector3(-1, -3), new Vector3(1, -2.5f), new Vector3(3, -3.2f) };

    /// <summary>Holds the vacuum and brings its box over each scrap in turn.</summary>
    static void Vacuum(params Vector3[] scraps)
    {
        var vacuum = Find("Mayhutbui").transform;
        // Pressing on the vacuum's own position grabs it before any move.
        Engine.Press(vacuum.position);
        foreach (var rac in scraps)
        {
            var to = rac + new Vector3(0, 0.6f);
            // vacuum.position is read again on every step, so i = 20 always lands exactly on the
            // target.
            for (int i = 1; i <= 20; i++) Engine.Move(Vector3.Lerp(vacuum.position, to, i / 20f));
            // Holds the vacuum over each scrap for 0.6 s before moving on to the next.
            Engine.Run(0.6f);
        }
        Engine.Release();
    }

    [Fact]
    public void CleaningTheShopBringsTheCustomersGroup()
    {
        Load("Select");
        Assert.Equal("music3", Music.clip.name);
        var home = At("Mayhutbui");
        Vacuum(Scraps);
        // No object named Rac is left once all three scraps have been vacuumed.
        Assert.Null(GameObject.Find("Rac"));
        Assert.True(Shown("EffDone"));
        Assert.True(Shown("GrShowBuyer"));
        Assert.StartsWith("done", Find("BGScreen").GetComponent<AudioSource>().clip.name);
        // About 1.1 s after release the vacuum is expected to be back where it started.
        Engine.Run(1.1f);
        Assert.Equal(home, At("Mayhutbui"));
    }

    [Fact]
    public void TheVacuumFinishesOnlyWhenNoScrapIsLeftAndOnlyOnce()
    {
        Load("Select");
        Vacuum(Scraps[0], Scraps[1]);
        // With one scrap left, neither the buyer group nor the finish may appear, even after
        // waiting.
        Engine.Run(1.2f);
        Assert.NotNull(GameObject.Find("Rac"));
        Assert.False(Shown("GrShowBuyer"));

        Vacuum(Scraps[2]);
        Assert.True(Shown("GrShowBuyer"));
        // Turning EffDone off and waiting shows that the finish does not fire a second time.
        Find("EffDone").SetActive(false);
        Engine.Run(1);
        Assert.False(Shown("EffDone"));
    }

    [Fact]
    public void ReleasedOffTheScrapsTheVacuumSlidesHomeAndCannotBeGrabbedForASecond()
    {
        Load("Select");
        var home = At("Mayhutbui");
        // (0, 2) has no scrap, so this release sends the vacuum home.
        Engine.Drag(home, new Vector3(0, 2));
        Assert.False(Find("Mayhutbui").GetComponent<Collider2D>().enabled);
        Engine.Run(0.5f);
        var halfway = At("Mayhutbui");
        // Its collider is off while it slides, so this second drag cannot take it to (0, 3).
        Engine.Drag(halfway, new Vector3(0, 3));
        Assert.NotEqual(new Vector3(0, 3), At("Mayhutbui"));
        // 0.5 + 0.6 s after the first release, it is home and can be grabbed again.
        Engine.Run(0.6f);
        Assert.Equal(home, At("Mayhutbui"));
        Assert.True(Find("Mayhutbui").GetComponent<Collider2D>().enabled);
        Assert.NotNull(GameObject.Find("Rac"));
    }

    /// <summary>The shop group is on, as Mayhutbui leaves it; runs until the next customer comes in.</summary>
    static string NextCustomer(HashSet<string> seen)
    {
        // Gives up after 720 steps and returns null.
        for (int f = 0; f < 12 * 60; f++)
        {
            Engine.Step();
            // seen.Add is only reached when the name is shown and returns false for known names,
            // so only a new arrival counts; it is recorded as it is found.
            var name = Scenes.BuyerNames.FirstOrDefault(n => Shown(n) && seen.Add(n));
            if (name != null) return name;
        }
        return null;
    }

    [Fact]
    public void CustomersArriveInOrderAndWalkToTheirPlaces()
    {
        Load("Select");
        // Switching the group on directly skips the vacuuming.
        Find("GrShowBuyer").SetActive(true);
        var seen = new HashSet<string>();
        var first = NextCustomer(seen);
        Assert.InRange(Time.time, 3, 5);
        Assert.Contains(first, new[] { "Buyer1", "Buyer5_1" });
        // The flags record which of the two possible first customers came.
        Assert.Equal(first == "Buyer1", DataSetting.IsBuyer1Show);
        Assert.Equal(first == "Buyer5_1", DataSetting.IsBuyer5_1Show);
        Assert.True(Shown("ChuquanThink"));
        Engine.Step();
        Assert.Equal(1, Find("Door").GetComponent<Animator>().GetInteger("state"));

        var buyer = Find(first);
        var skeleton = buyer.GetComponentInChildren<SkeletonAnimation>();
        Engine.Run(1.1f);
        Assert.Equal("di", skeleton.playing);
        Engine.Run(4);
        Assert.Equal(2, Find("Door").GetComponent<Animator>().GetInteger("state"));
        Assert.Equal("doorclose", buyer.GetComponent<AudioSource>().clip.name);
        Assert.Equal("dung", skeleton.playing);
        Assert.Equal(At(first + "Pos"), buyer.transform.position);
        Engine.Run(1);
        Assert.True(buyer.transform.GetChild(0).gameObject.activeSelf);

        var start = Time.time;
        var second = NextCustomer(seen);
        // start is taken 1 step + 1.1 + 4 + 1 ≈ 6.1 s after the first arrival, so adding 6.1 gives
        // the gap between the two arrivals, which must be 7–10 s.
        Assert.InRange(Time.time - start + 6.1f, 7, 10);
        Assert.Contains(second, new[] { "Buyer2", "Buyer5_2" });
        Assert.Equal("Buyer3", NextCustomer(seen));
        Assert.True(DataSetting.IsBuyer3Show);
        Assert.Equal("Buyer4", NextCustomer(seen));
        Assert.True(DataSetting.IsBuyer4Show);

        var pacing = At("Buyer3");
        // Buyer3 keeps moving after reaching her place.
        Engine.Run(12);
        Assert.NotEqual(pacing, At("Buyer3"));
    }

    [Fact]
    public void Buyer2AlwaysFollowsBuyer5_1()
    {
        int followed = 0;
        // The first customer varies, so six seeds are tried to reach a Buyer5_1 start.
        for (int seed = 0; seed < 6; seed++)
        {
            Engine.Reset(seed);
            Build.RegisterScenes();
            // Re-registering the scenes and clearing the flags makes each seed start fresh.
            DataSetting.ResetBuyerShow();
            Load("Select");
            Find("GrShowBuyer").SetActive(true);
            var seen = new HashSet<string>();
            if (NextCustomer(seen) != "Buyer5_1") continue;
            followed++;
            Assert.Equal("Buyer2", NextCustomer(seen));
            Assert.False(DataSetting.IsBuyer5_2Show);
        }
        // At least one seed must bring Buyer5_1, or the loop checked nothing.
        Assert.True(followed > 0);
    }

    /// <summary>
    /// The bubble is the first child of the buyer's first child.
    /// </summary>
    static Vector3 Bubble(string buyer) => Find(buyer).transform.GetChild(0).GetChild(0).position;

    [Fact]
    public void TappingACustomersBubbleOpensHerDressesAndAPickOpensCatDo()
    {
        DataSetting.IsBuyer3Show = true;
        DataSetting.IsBuyer1Show = true;
        Load("SelectDone");
        Engine.Run(1.2f);
        Engine.Tap(Bubble("Buyer3"));
        Engine.Run(0.4f);
        Assert.Equal(3, DataSetting.IdBuyer);
        Assert.True(Shown("PopupSelectDress3"));
        Assert.False(Shown("PopupSelectDress1"));

        Engine.Tap(At("Close"));
        Engine.Run(0.4f);
        Assert.False(Shown("PopupSelectDress3"));

        Engine.Tap(Bubble("Buyer3"));
        Engine.Run(0.4f);
        var popup = Find("PopupSelectDress3").GetComponent<PopupSelectDress>();
        // The second slot shows allimg[listIndex[1]]; picking it stores listIndex[1] + 1, so
        // listIndex[1] = 4 gives IdDressValue 5.
        Assert.Equal(popup.allimg[popup.listIndex[1]], Find("PopupSelectDress3").transform.GetChild(1).GetComponent<SpriteRenderer>().sprite);
        Engine.Tap(Find("PopupSelectDress3").transform.GetChild(1).position);
        Engine.Run(0.4f);
        Assert.Equal(popup.listIndex[1] + 1, DataSetting.IdDressValue);
        Assert.Equal("Loading", Engine.CurrentScene);
        Assert.Equal("CatDo", Loading.NextScreen);
    }

    [Fact]
    public void TheSixDressesOfferedAreDifferentAndAnyOfTheTwelve()
    {
        Load("SelectDone");
        var drawn = new HashSet<int>();
        for (int i = 0; i < 30; i++)
        {
            // Each activated copy of Think draws its six dresses again.
            var think = Object.Instantiate(Find("Think"));
            think.SetActive(true);
            var list = think.GetComponent<BuyerThink>().listRd;
            Assert.Equal(6, list.Distinct().Count());
            Assert.All(list, d => Assert.InRange(d, 0, 11));
            drawn.UnionWith(list);
        }
        // Across 30 draws, every one of the twelve indices 0–11 must turn up.
        Assert.Equal(12, drawn.Count);
    }

    [Fact]
    public void AServedCustomerLeavesOnceAndANewOneComesIn()
    {
        DataSetting.IsBuyer1Show = DataSetting.IsBuyer2Show = DataSetting.IsBuyer3Show = true;
        // IdBuyer 1 with IsFinishScreenMoney marks Buyer1 as just served; loading clears both her
        // flag and the finish flag.
        DataSetting.IdBuyer = 1;
        DataSetting.IsFinishScreenMoney = true;
        Load("SelectDone");
        Assert.False(Shown("Buyer1"));
        Assert.False(DataSetting.IsBuyer1Show);
        Assert.False(DataSetting.IsFinishScreenMoney);
        Assert.True(Shown("Buyer2") && Shown("Buyer3") && !Shown("Buyer4"));
        Engine.Step();
        Assert.True(Find("Buyer3").transform.GetChild(0).gameObject.activeSelf);

        var leaving = GameObject.Find("BuyerDone1(Clone)");
        var from = At("BuyerDone1");
        Engine.Run(5.1f);
        // The leaving copy moves exactly 4 units right from its BuyerDone1 marker in 5.1 s.
        Assert.Equal(from + new Vector3(4, 0), leaving.transform.position);
        Assert.Equal(2, Find("Door").GetComponent<Animator>().GetInteger("state"));
        Engine.Run(1);
        // Unity's == reports a destroyed object as null.
        Assert.True(leaving == null);
        Assert.True(Shown("BuyerNew4"));
        Assert.True(DataSetting.IsBuyer4Show);

        Load("SelectDone");
        // The cleared flags keep the departure from playing again after a reload.
        Engine.Run(7);
        Assert.Null(GameObject.Find("BuyerDone1(Clone)"));
        Assert.False(Shown("Buyer1"));
    }

    [Theory]
    [InlineData(1, "Buyer4", "BuyerNew3")]
    [InlineData(3, "Buyer4 Buyer2", "BuyerNew1")]
    [InlineData(4, "Buyer3 Buyer5_2 Buyer5_1", null)]
    [InlineData(5, "Buyer4", "BuyerNew3")]
    public void TheNewCustomerTakesTheFirstFreePlaceForThatId(int id, string standing, string comes)
    {
        foreach (var name in standing.Split(' '))
            typeof(DataSetting).GetField("Is" + name + "Show").SetValue(null, true);
        // Id 5 stands for Buyer5_1.
        typeof(DataSetting).GetField("Is" + (id == 5 ? "Buyer5_1" : "Buyer" + id) + "Show").SetValue(null, true);
        DataSetting.IdBuyer = id;
        DataSetting.IsFinishScreenMoney = true;
        Load("SelectDone");
        Engine.Run(6.2f);
        // Collects the BuyerNew counterparts that are shown; e.g. id 3 with Buyer4 and Buyer2
        // standing expects only BuyerNew1, and id 4 with Buyer3, Buyer5_2 and Buyer5_1 standing
        // expects none.
        var arrived = Scenes.BuyerNames.Select(n => n.Replace("Buyer", "BuyerNew")).Where(Shown).ToList();
        Assert.Equal(comes == null ? new string[0] : new[] { comes }, arrived);
    }
}
