/*
 * Plays through the Money scene, where notes and coins are dragged onto their receiving spots and
 * the till closes and reopens. A receipt and then a bag are handed to the customer, and the finish
 * button leads to SelectDone. The constructor sets buyer 2 and dress 5 before loading, which shows
 * up as Khach2 shown and Bo5 revealed. Pay drags an item and waits 0.6 seconds so each payment
 * settles before the next. PayAll makes the five payments in order.
 */
using UnityEngine;
using Xunit;

public class MoneyTests : EngineTest
{
    public MoneyTests()
    {
        DataSetting.IdBuyer = 2;
        DataSetting.IdDressValue = 5;
        Load("Money");
    }

    static void Pay(string item, string place)
    {
        Engine.Drag(At(item), At(place));
        Engine.Run(0.6f);
    }

    /// <summary>
    /// Looked up again each time it is read, so it reflects the current scene objects.
    /// </summary>
    static MayTinhTien Till => Find("MayTinhTien").GetComponent<MayTinhTien>();

    static void PayAll()
    {
        for (int k = 0; k < 3; k++) Pay("Tien" + k, "NhanTien" + k);
        Pay("XuVangTra", "NhanXu");
        Pay("XuVangTra2", "NhanXu");
    }

    [Fact]
    public void TheCustomerPaysTakesTheReceiptAndTheBagAndTheShopReopens()
    {
        var price = Find("ShowMoney").GetComponent<UnityEngine.UI.Text>().text;
        Assert.True(Shown("ShowMoney"));
        // The price text ends in "$". Stripped of it, the number must lie in 10 to 34.
        Assert.InRange(int.Parse(price.TrimEnd('$')), 10, 34);
        Assert.True(Shown("Khach2") && !Shown("Khach1") && !Shown("Khach5"));

        Assert.False(Shown("Bo5"));
        PayAll();
        Assert.True(Shown("ShowTien0") && Shown("ShowTien2") && Shown("ShowXu") && Shown("ShowXu2"));
        // The closed till is shown after the fifth payment. One second later it is hidden and the
        // till Animator is on.
        Assert.True(Shown("MayDong"));
        Engine.Run(1);
        Assert.False(Shown("MayDong"));
        Assert.True(Find("MayTinhTien").GetComponent<Animator>().enabled);
        Engine.Run(1);
        Assert.Equal(new Vector3(1, 1, 0), Find("Phieu").transform.localScale);
        Assert.True(Shown("Bo5") && !Shown("Bo4"));
        Assert.True(Find("Phieu").GetComponent<Collider2D>().enabled && Find("Khack").GetComponent<Collider2D>().enabled);

        Engine.Drag(At("Phieu"), At("Khack"));
        Engine.Run(1.4f);
        Assert.Null(Find("Phieu"));
        Assert.True(Find("TuiXach").GetComponent<Collider2D>().enabled);
        Engine.Drag(At("TuiXach"), At("Khack"));
        Engine.Run(1.4f);
        Assert.Null(Find("TuiXach"));

        // Setting this flag before finishing makes SelectDone contain a BuyerDone2 clone.
        DataSetting.IsBuyer2Show = true;
        Engine.Tap(At("BtFinishMoney"));
        Engine.Run(0.4f);
        Assert.Equal("SelectDone", Engine.CurrentScene);
        Assert.NotNull(GameObject.Find("BuyerDone2(Clone)"));
    }

    [Fact]
    public void OnlyTheFifthPaymentClosesTheTill()
    {
        for (int k = 0; k < 3; k++) Pay("Tien" + k, "NhanTien" + k);
        Pay("XuVangTra", "NhanXu");
        Engine.Run(1.5f);
        Assert.True(Shown("MayDong"));
        // After four payments DongMay is not scheduled. One more Dem call, the fifth, schedules
        // it, and a call after it has run schedules nothing.
        Assert.False(Till.IsInvoking("DongMay"));
        Till.Dem();
        Assert.True(Till.IsInvoking("DongMay"));
        Engine.Run(1.1f);
        Till.Dem();
        Assert.False(Till.IsInvoking("DongMay"));
    }

    [Fact]
    public void AnItemDroppedOffItsPlaceFliesBackAndCanBeDraggedAgain()
    {
        var home = At("Tien1");
        Engine.Drag(home, new Vector3(2, -2));
        // While the item flies back its collider is off, so it cannot be grabbed mid-flight. By
        // 0.4 seconds it is home, draggable, and unpaid.
        Assert.False(Find("Tien1").GetComponent<Collider2D>().enabled);
        Engine.Run(0.4f);
        Assert.Equal(home, At("Tien1"));
        Assert.True(Find("Tien1").GetComponent<Collider2D>().enabled);
        Assert.False(Shown("ShowTien1"));
        Pay("Tien1", "NhanTien1");
        Assert.True(Shown("ShowTien1"));
    }
}
