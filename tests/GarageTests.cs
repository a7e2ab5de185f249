/*
 * xUnit tests for the garage, menu, shop, settings and promotion screens, each starting from the
 * base class's boot with the trucks view open. They click named buttons through the base helpers
 * and check which views are open, what texts show, and what sounds, opened links, ad requests and
 * leaderboard calls were recorded. Where a test needs a particular state, such as tickets, control
 * type, stars or mute, it sets it directly on a manager before clicking.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
    [Fact]
    public void MenuHandsOverToTrucksAndOpensTheMoreAndQuitDialogs()
    {
        Assert.True(Open<CarsView>());
        Assert.False(Open<MenuView>());
        // The count is taken before Back, so the test can check that leaving the trucks and
        // opening the quit dialog each ask for exactly one more ad.
        int ads = Ads.ads.asked.Count;
        Click("btnBack");
        Assert.True(Open<MenuView>());
        Assert.False(Open<CarsView>());
        Assert.Equal(ads + 1, Ads.ads.asked.Count);
        Text text = Host.Find<Text>("txtPlay");
        // Twenty waits of 0.05 s sample the play label over one second; the size must reach 35 and
        // later fall below 30, so a fixed size fails.
        List<int> sizes = Enumerable.Range(0, 20).Select(i => { Run("wait 0.05"); return text.fontSize; }).ToList();
        Assert.Contains(35, sizes);
        Assert.True(sizes.Skip(sizes.IndexOf(35)).Min() < 30);

        Click("btnMore");
        Assert.Equal("MORE", Txt("txtTitle"));
        Assert.False(Shown("btnYes"));
        Click("btnClose");
        Click("btnExit");
        Assert.Equal("QUIT", Txt("txtTitle"));
        Assert.True(Shown("btnYes") && Shown("btnNo"));
        Assert.Equal(ads + 2, Ads.ads.asked.Count);
        Click("btnNo");
        Assert.False(Open<ShareView>());
        Click("btnPlay");
        Assert.True(Open<CarsView>());

        Click("btnBack");
        Click("btnExit");
        // Host.Run is expected to return false once Yes confirms the quit.
        Assert.False(Host.Run("click btnYes"));
    }

    [Fact]
    public void ShopTradesTicketsForCoins()
    {
        Click("btnOpenShop");
        Assert.True(Open<ShopView>());
        Assert.False(Open<CarsView>());
        Assert.False(Shown("Truck0"));
        // The player starts with 5 tickets and, as 7500 minus 2500 shows, 5000 coins; item 0
        // spends all 5 tickets for 2500 coins, so a second buy finds too few tickets and leaves
        // the coins at 7500.
        Assert.Equal("5", Txt("txtPlayerTickets"));
        Click("btnShopItem0");
        Assert.Equal("Get Coins 2500", LastTip());
        Assert.Equal("0", Txt("txtPlayerTickets"));
        Assert.Equal("7500", Txt("txtPlayerCoins"));
        Click("btnShopItem0");
        Assert.Equal("NOT Enough Tickets", LastTip());
        Assert.Equal(7500, Player.Coins);
        Player.Tickets = 50;
        Click("btnShopItem4");
        Assert.Equal("Get Coins 25000", LastTip());
        // With 50 tickets, item 4 adds 25000 to 7500, giving 32500.
        Assert.Equal("32500", Txt("txtPlayerCoins"));
        Click("btnBack");
        Assert.True(Open<CarsView>());
        Assert.True(Shown("Truck0"));
    }

    [Fact]
    public void SettingsShowToggleAndStore()
    {
        AudioSource music = SoundManager.Instance.musicAudioCSource;
        SetManager.Instance.ControlType = 2;
        Click("btnSet");
        Assert.True(Open<SetView>());
        Assert.True(Shown("imgSound") && Shown("imgBlur"));
        Assert.Equal(2, Host.Find<Dropdown>("dropControl").value);
        Assert.Equal(1, Host.Find<Slider>("musicSlider").value);

        Click("btnSound");
        Assert.True(SetManager.Instance.SoundMute);
        Assert.False(music.isPlaying);
        Assert.False(Shown("imgSound"));
        Click("btnSound");
        Assert.True(music.isPlaying);
        Click("btnBlur");
        Assert.False(SetManager.Instance.Blur);
        Assert.False(Shown("imgBlur"));

        Run("set dropCamera 1", "set dropControl 0", "set musicSlider 0.3", "set soundSlider 0.6");
        Assert.Equal(1, SetManager.Instance.CameraType);
        Assert.Equal(0, SetManager.Instance.ControlType);
        Assert.Equal(0.3f, music.volume);
        Assert.Equal(0.6f, SoundManager.Instance.btnAudioSource.volume);
        // The volumes reach the audio sources at once, but SetManager still holds the old music
        // volume of 1 until Close stores the slider values.
        Assert.Equal(1, SetManager.Instance.MusicVolume);
        Click("btnClose");
        Assert.False(Open<SetView>());
        Assert.Equal(0.3f, SetManager.Instance.MusicVolume);
        Assert.Equal(0.6f, SetManager.Instance.SoundVolume);
    }

    [Fact]
    public void CuesPlayByNameNoneWhileMutedAndMenuMusicOnlyRestartsFromAnotherClip()
    {
        AudioSource music = SoundManager.Instance.musicAudioCSource;
        List<AudioClip> cues = SoundManager.Instance.btnAudioSource.oneShots;
        Click("btnNextCar");
        Assert.Equal("TapLightly", cues.Last().name);
        Click("btnBack");
        Assert.Equal("click", cues.Last().name);
        Click("btnPlay");
        Assert.Equal("menu_play", cues.Last().name);

        SetManager.Instance.SoundMute = true;
        int count = cues.Count;
        Click("btnNextCar");
        Assert.Equal(count, cues.Count);
        SetManager.Instance.SoundMute = false;

        // With the music stopped and its clip unchanged, returning to the trucks leaves it
        // stopped; once the clip is some other clip, the return sets BGM0 and plays it.
        music.Stop();
        Click("btnOpenShop");
        Click("btnBack");
        Assert.False(music.isPlaying);
        music.clip = cues.Last();
        Click("btnOpenShop");
        Click("btnBack");
        Assert.Equal("BGM0", music.clip.name);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void LinksReachTheStoreShareAndLeaderboards()
    {
        // Three stars on map 0 set what Rank and Level report as score and progress.
        MapManager.Instance.mapList[0].StarNum = 3;
        Click("btnRate");
        Assert.Equal("market://details?id=" + Application.identifier, Application.openedURLs.Last());
        Click("btnShare");
        Assert.Contains(Application.identifier, ShareSheet.shared.Last());
        Click("btnRank");
        Assert.Equal(new[] { "report score 3 to board 1", "show leaderboards" }, Social.asked.Skip(Social.asked.Count - 2));
        Click("btnLevel");
        Assert.Equal(new[] { "report progress 3 of stars", "show achievements" }, Social.asked.Skip(Social.asked.Count - 2));
        string[] games = { "btnGame1", "btnGame2", "btnGame3" };
        string[] links = { ADInfo.link1, ADInfo.link2, ADInfo.link3 };
        for (int i = 0; i < 3; i++)
        {
            Click(games[i]);
            Assert.Equal("market://details?id=" + links[i], Application.openedURLs.Last());
        }
        Click("btnBack");
        Click("btnMore");
        Click("btnLeft");
        Assert.Equal("market://details?id=" + ADInfo.link3, Application.openedURLs.Last());
        Click("btnRight");
        Assert.Equal("market://details?id=" + ADInfo.link2, Application.openedURLs.Last());
    }

    [Fact]
    public void PromotionOpensWithNextAtMostThreeTimes()
    {
        string[] links = { ADInfo.link1, ADInfo.link2, ADInfo.link3 };
        for (int i = 0; i < 3; i++)
        {
            Click("btnNext");
            Assert.True(Open<PopularizeView>());
            PopularizeView promo = Object.FindObjectsOfType<PopularizeView>().Single();
            Assert.Equal(promo.tgNane[promo.index], Txt("txtTgName"));
            Click("btnGame3");
            Assert.Equal("market://details?id=" + links[promo.index], Application.openedURLs.Last());
            Click("btnClose");
            Assert.False(Open<PopularizeView>());
            Click("btnBack");
        }
        // After three open-and-close rounds, a fourth Next leaves the promotion closed.
        Click("btnNext");
        Assert.False(Open<PopularizeView>());
    }

    [Fact]
    public void TipShowsAnimatesAndHidesAndANewTipRestartsIt()
    {
        TipViewPresenter.Instance.UpdateTipMessage("First");
        // A new tip starts at half scale and has grown to full scale within a second.
        Assert.Equal(0.5f, TipViewPresenter.Instance.ViewComponent.ui.localScale.x);
        Run("wait 1");
        Assert.Equal("First", Txt("txtMessage"));
        Assert.Equal(1, TipViewPresenter.Instance.ViewComponent.ui.localScale.x);
        // The second message restarts the tip, which still shows it 1.2 s later and has closed 2.2
        // s after it.
        TipViewPresenter.Instance.UpdateTipMessage("Second");
        Run("wait 1.2");
        Assert.Equal("Second", Txt("txtMessage"));
        Run("wait 1");
        Assert.False(Open<TipView>());
    }
}
