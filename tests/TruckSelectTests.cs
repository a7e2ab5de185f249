/*
 * Tests the garage's truck screen: browsing that wraps round, buying with coins or tickets, paint,
 * stat upgrades, the daily sign-in, the bonus draw, rewarded videos, and progress kept across a
 * restart. State is read through Truck and Player as well as through UI texts. Paint reads the
 * color straight off the material of the truck model on show.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TruckSelectTests : GameTest
{
    /// <summary>
    /// Any part name other than "body" reads the spoiler material.
    /// </summary>
    private static Color Paint(int truck, string part = "body")
    {
        PlayShare model = Host.Find<PlayShare>("Truck" + truck);
        return (part == "body" ? model.bodyMaterial : model.spoilerMaterial).GetColor("_DiffuseColor");
    }

    [Fact]
    public void NextAndPreviousShowEachTruckWrappingRound()
    {
        // The key ends in the truck index (STR_COLOR0 is truck 0 later on), and it is stored
        // before Boot so that truck 3 starts with it.
        PreviewLabs.PlayerPrefs.SetColor("STR_COLOR3", new Color(1, 0, 0));
        Host.Boot();
        Assert.True(Open<CarsView>());
        Assert.Equal("0 Coins", Txt("txtPrice"));
        Assert.False(Shown("imgLock"));

        // Going back from truck 0 wraps to truck 3, and two steps forward from 3 pass 0 and land
        // on 1.
        Click("btnPreCar");
        Assert.Equal(3, Truck.id);
        Assert.True(Shown("Truck3"));
        Assert.False(Shown("Truck0"));
        Assert.Equal("60 Tickets", Txt("txtPrice"));
        Assert.Equal("S", Txt("txtCarLevel"));
        Assert.True(Shown("imgLock"));
        Assert.Equal("0/4", Txt("txtSpeedLevel"));
        Assert.Equal("4", Txt("txtSpeedCost"));
        Assert.Equal(new Color(1, 0, 0), Paint(3));

        Click("btnNextCar");
        Click("btnNextCar");
        Assert.Equal(1, Truck.id);
        Assert.Equal("20000 Coins", Txt("txtPrice"));
        Assert.Equal(Color.white, Paint(1));
    }

    [Fact]
    public void BuyingALockedTruckTakesItsPriceOrOpensTheShop()
    {
        // Truck 1 costs 20000 coins, which the starting coins cannot cover.
        Click("btnNextCar");
        Click("btnBuyCar");
        Assert.Equal("NOT Enough Coins", LastTip());
        Assert.True(Open<ShopView>());
        Assert.True(Truck.Locked);

        Click("btnBack");
        // 25000 − 20000 leaves 5000 coins on the display.
        Player.Coins = 25000;
        Click("btnBuyCar");
        Assert.Equal("Unlock Success", LastTip());
        Assert.Equal("5000", Txt("txtPlayerCoins"));
        Assert.False(Truck.Locked);
        Assert.False(Shown("imgLock"));
        Assert.False(Shown("btnBuyCar"));

        Click("btnNextCar");
        Click("btnBuyCar");
        Assert.Equal("NOT Enough Tickets", LastTip());
        Click("btnBack");
        // Truck 2 costs 30 tickets, so 31 leaves 1.
        Player.Tickets = 31;
        Click("btnBuyCar");
        Assert.Equal("1", Txt("txtPlayerTickets"));
        Assert.False(Truck.Locked);
    }

    [Fact]
    public void PaintPreviewsResetsAndAppliesForFiveHundredCoins()
    {
        // Truck 1 is still locked, so its paint panel refuses to open.
        Click("btnNextCar");
        Click("btnShowColor");
        Assert.Equal("Locked", LastTip());
        Assert.False(Shown("imgColor"));

        Click("btnPreCar");
        Click("btnShowColor");
        Assert.True(Shown("imgColor"));
        // A color previews on both body and spoiler, and reset brings back white.
        Click("btnColor1");
        Assert.Equal(new Color(1, 0, 0), Paint(0));
        Assert.Equal(new Color(1, 0, 0), Paint(0, "spoiler"));
        Click("btnColorRest");
        Assert.Equal(Color.white, Paint(0));

        Click("btnColor2");
        // Applying costs 500 coins (5000 to 4500) and stores the color under truck 0's key.
        Click("btnApplyColor");
        Assert.Equal("4500", Txt("txtPlayerCoins"));
        Assert.Equal(new Color(0, 0, 1), Truck.color);
        Assert.Equal(new Color(0, 0, 1), PreviewLabs.PlayerPrefs.GetColor("STR_COLOR0", Color.white));

        // One coin short of 500 opens the shop and leaves the coins untouched.
        Player.Coins = 499;
        Click("btnColor3");
        Click("btnApplyColor");
        Assert.Equal("NOT Enough Coins", LastTip());
        Assert.True(Open<ShopView>());
        Assert.Equal(499, Player.Coins);
    }

    [Fact]
    public void EachStatUpgradesFourTimesAtItsCostThenStops()
    {
        Player.Coins = 100000;
        foreach (string stat in new[] { "Speed", "Brake", "Fuel", "Acc" })
        {
            for (int level = 1; level <= 4; level++)
            {
                Click("btnUp" + stat);
                Assert.Equal("Upgrade Success", LastTip());
                Assert.Equal(level + "/4", Txt("txt" + stat + "Level"));
            }
            Assert.Equal("MAX", Txt("txt" + stat + "Cost"));
            Click("btnUp" + stat);
            Assert.Equal("Highest Level", LastTip());
        }
        // The spend adds up the first row of each cost table. The display matching 100000 minus it
        // shows truck 0 paid those rows.
        int spent = new[] { GameData.upMaxSpeed, GameData.upBrake, GameData.upFuel, GameData.upAcc }.Sum(t => t[0].Sum());
        Assert.Equal((100000 - spent).ToString(), Txt("txtPlayerCoins"));
        Assert.Equal(4, Truck.AccLevel);

        // Going back from truck 0 lands on locked truck 3, so the upgrade is refused.
        Click("btnPreCar");
        Click("btnUpBrake");
        Assert.Equal("Locked", LastTip());

        Truck.Locked = false;
        // Truck 3's upgrades cost tickets, and 2 are too few; the level stays 0.
        Player.Tickets = 2;
        Click("btnUpBrake");
        Assert.Equal("NOT Enough Diamond", LastTip());
        Assert.True(Open<ShopView>());
        Assert.Equal(0, Truck.BrakeLevel);
    }

    [Fact]
    public void ANewPlayerClaimsDayOneOnceAndSeesTheTimeToTheNext()
    {
        // For a new player only day 0 can be claimed.
        Click("btnShowSign");
        Assert.True(Shown("imgSign"));
        Assert.True(Host.Find<Button>("btnSign0").interactable);
        Assert.False(Host.Find<Button>("btnSign1").interactable);

        // Claiming day 0 adds one ticket (5 to 6) and sets SignDay to 1. Clicking day 1 right away
        // must throw and leave the tickets at 6.
        Click("btnSign0");
        Assert.Equal("6", Txt("txtPlayerTickets"));
        Assert.Equal(1, Player.SignDay);
        Assert.True(Shown("imgSigned0"));
        Assert.Throws<ArgumentException>(() => Click("btnSign1"));
        Assert.Equal("6", Txt("txtPlayerTickets"));

        // About a second later the countdown to the next claim reads just under 24 hours.
        Run("wait 1.1");
        Assert.StartsWith("23:5", Txt("txtSignTime"));
    }

    [Fact]
    public void AClaimOpensNextDayOnceTheClaimsHourIsPassed()
    {
        DateTime now = DateTime.Now;
        Player.Year = now.Year;
        Player.Month = now.Month;
        Player.Day = now.Day - 1;
        // As a claim yesterday at 10:30 checked today at 11:05, then at 09:15; two days ago at 10:30
        // checked today at 09:15.
        Player.Hour = now.Hour - 1;
        Player.Minute = 59;
        Player.Second = 59;
        Assert.True(CarsViewPresenter.Instance.CheckTime());
        Player.Hour = now.Hour + 1;
        Player.Minute = 0;
        Player.Second = 0;
        Assert.False(CarsViewPresenter.Instance.CheckTime());
        // Two days back opens the claim whatever the hour, and the same day never does.
        Player.Day = now.Day - 2;
        Assert.True(CarsViewPresenter.Instance.CheckTime());
        Player.Day = now.Day;
        Player.Hour = now.Hour - 1;
        Assert.False(CarsViewPresenter.Instance.CheckTime());
    }

    [Fact]
    public void TheBonusDrawTakesOneTicketAndPaysCoins()
    {
        // The first draw takes a ticket (5 to 4); a second click while it runs takes none.
        Click("btnBonus");
        Assert.Equal("4", Txt("txtPlayerTickets"));
        Click("btnBonus");
        Assert.Equal(4, Player.Tickets);

        // After 3.5 s the draw has paid coins, and the tip names exactly the amount gained over
        // 5000.
        Run("wait 3.5");
        Assert.True(Player.Coins > 5000);
        Assert.Equal(Player.Coins.ToString(), Txt("txtPlayerCoins"));
        Assert.Equal("Get Coins " + (Player.Coins - 5000), LastTip());
    }

    [Fact]
    public void FreeCoinsAndTicketsComeFromTheRewardedVideo()
    {
        // Each video pays its own reward, and the ticket video leaves the coins alone.
        Click("btnFreeCoins");
        Assert.Equal("rewarded video", Ads.ads.asked.Last());
        Assert.Equal((5000 + GameManager.FreeCoins).ToString(), Txt("txtPlayerCoins"));
        Click("btnFreeTickets");
        Assert.Equal((5 + GameManager.FreeTickets).ToString(), Txt("txtPlayerTickets"));
        Assert.Equal(5000 + GameManager.FreeCoins, Player.Coins);
    }

    [Fact]
    public void ProgressAndSettingsSurviveARestart()
    {
        // Coins: 30000 − 20000 for truck 1 − 1000 for its first speed level − 500 for paint =
        // 8500. Tickets: 5 plus the day-0 claim = 6.
        Player.Coins = 30000;
        Run("click btnNextCar", "click btnBuyCar", "click btnUpSpeed", "click btnShowColor", "click btnColor1",
            "click btnApplyColor", "click btnShowSign", "click btnSign0", "click btnCloseSign",
            "click btnSet", "click btnSound", "set dropCamera 2", "set musicSlider 0.5", "click btnClose");

        // Restart returns a text dump of the screen, which the asserts search for "name: value"
        // lines and "(name)" markers.
        string screen = Restart("click btnNextCar", "click btnShowSign", "click btnSet");
        Assert.Contains("txtPlayerCoins: 8500\n", screen);
        Assert.Contains("txtPlayerTickets: 6\n", screen);
        Assert.Contains("txtSpeedLevel: 1/4\n", screen);
        Assert.DoesNotContain("(imgLock)", screen);
        Assert.Contains("truck on show: Truck1, paint RGBA(1.000, 0.000, 0.000, 1.000)", screen);
        Assert.Contains("(imgSigned0)", screen);
        Assert.Contains("(btnSign1)", screen);
        Assert.Contains("dropCamera = 2\n", screen);
        Assert.Contains("musicSlider = 0.5\n", screen);
        Assert.Contains("music: BGM0 stopped, volume 0.5", screen);
    }
}
