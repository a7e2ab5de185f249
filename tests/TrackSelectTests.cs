/*
 * Walks the garage's track selection. btnNext leaves the truck screen for the groups (MapView),
 * btnMapN picks a group, and btnNext again lists that group's tracks as MapSelelct entries;
 * btnBack steps back. Tests set MapManager and CarManager state directly, then read texts, lock
 * images, button state and positions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TrackSelectTests : GameTest
{
    /// <summary>
    /// The tests read the results by index, so they depend on the order this returns.
    /// </summary>
    private static MapSelelct[] Entries()
    {
        return Object.FindObjectsOfType<MapSelelct>();
    }

    [Fact]
    public void NextShowsTheGroupsWithTheirStarsAndTheCurrentGroup()
    {
        // Each group holds two tracks of three stars, hence the "/6". mapList[2] lies in the
        // second group, Urban, so its 2 stars show there and in the player total. mapList[4] is in
        // the third group, so the highlight sits on btnMap2.
        MapManager.Instance.mapList[2].StarNum = 2;
        MapManager.Instance.currentMap = MapManager.Instance.mapList[4];
        Click("btnNext");
        Assert.True(Open<MapView>());
        Assert.False(Open<CarsView>());
        Assert.False(Shown("Truck0"));
        Assert.Equal("0/6", Txt("txtstarAmateur"));
        Assert.Equal("2/6", Txt("txtstarUrban"));
        Assert.Equal("0/6", Txt("txtstarClub"));
        Assert.Equal("0/6", Txt("txtstarProfessional"));
        Assert.Equal("2", Txt("txtPlayerStars"));
        Assert.Equal("5000", Txt("txtPlayerCoins"));
        Assert.Equal("5", Txt("txtPlayerTickets"));
        Assert.Equal(Host.Find<Button>("btnMap2").transform.position, Host.Find<Image>("imgMapbg").transform.position);
    }

    [Fact]
    public void AGroupListsItsTracksAndAnotherGroupReplacesThem()
    {
        Run("click btnNext", "click btnMap1", "click btnNext");
        MapSelelct[] entries = Entries();
        Assert.Equal(new[] { "Harbour", "Canyon" }, entries.Select(e => e.txtSceneName.text));
        Assert.Equal(new[] { "Classic", "Knockout" }, entries.Select(e => e.txtModeName.text));
        // The second track of group 1 has 0 of 3 stars and is locked, needing 6 stars.
        Assert.Equal("0/3", entries[1].txtStar.text);
        Assert.False(entries[0].imgLock.gameObject.activeSelf);
        Assert.True(entries[1].imgLock.gameObject.activeSelf);
        Assert.Equal("6", entries[1].txtLockedStar.text);

        // Group 3 reuses the scene names with other modes. Getting only two entries shows the list
        // is replaced, not appended to.
        Run("click btnBack", "click btnMap3", "click btnNext");
        Assert.Equal(new[] { "Harbour", "Canyon" }, Entries().Select(e => e.txtSceneName.text));
        Assert.Equal(new[] { "Classic", "Time Limit" }, Entries().Select(e => e.txtModeName.text));
    }

    [Fact]
    public void AnEntryShowsItsDetailsAndPlayNeedsAnUnlockedTrackForTheTruck()
    {
        // mapList[3] is Canyon, the second entry of group 1.
        Map canyon = MapManager.Instance.mapList[3];
        canyon.BestMinute = 1;
        canyon.BestSecond = 2;
        canyon.BestMillisecond = 3;
        Run("click btnNext", "click btnMap1", "click btnNext");
        Assert.True(Host.Find<Button>("btnPlay").interactable);
        Click("btnSelectMap", 2);
        Assert.Same(canyon, MapManager.Instance.currentMap);
        Assert.Equal("01:02:03", Txt("txtBestTime"));
        Assert.Equal("Class B trucks", Txt("txtLimitCar"));
        Assert.Equal("The last truck of each lap is out.", Txt("txtMapDes"));
        Assert.Equal(Entries()[1].transform.position, Host.Find<Image>("imgSelected").transform.position);
        // Play is disabled while the chosen track is locked.
        Assert.False(Host.Find<Button>("btnPlay").interactable);

        // The first two maps now have 6 stars between them, which meets the lock. Play still stays
        // off until a truck of the track's allowed class is current.
        MapManager.Instance.mapList[0].StarNum = 3;
        MapManager.Instance.mapList[1].StarNum = 3;
        Click("btnSelectMap", 2);
        Assert.False(Host.Find<Button>("btnPlay").interactable);
        CarManager.Instance.currentCar = CarManager.Instance.cars[1];
        Click("btnSelectMap", 2);
        Assert.True(Host.Find<Button>("btnPlay").interactable);
    }

    [Fact]
    public void BackGoesFromTracksToGroupsAndFromGroupsToTrucks()
    {
        // After going back and waiting 0.5 s, the group panel is shown again and the track panel
        // is hidden.
        Run("click btnNext", "click btnMap0", "click btnNext", "click btnBack", "wait 0.5");
        Assert.True(Shown("imgSelectGameLevel"));
        Assert.False(Shown("imgSelectGameMap"));
        Click("btnBack");
        Assert.True(Open<CarsView>());
        Assert.False(Open<MapView>());
        Assert.True(Shown("Truck0"));
    }

    [Fact]
    public void PlayShowsLoadingThenLoadsTheTracksScene()
    {
        Run("click btnNext", "click btnMap1", "click btnNext");
        int ads = Ads.ads.asked.Count;
        // Play asks for one ad. The scene is still Garage at 0.9 s and is scene "2" by 1.1 s, so
        // the load falls within that window.
        Click("btnPlay");
        Assert.True(Shown("txtLoading"));
        Assert.Equal(ads + 1, Ads.ads.asked.Count);
        Run("wait 0.9");
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Run("wait 0.2");
        Assert.Equal("2", SceneManager.GetActiveScene().name);
        Assert.True(Open<GameView>());
    }

    [Fact]
    public void GetCoinsAndGetTicketsOpenTheShop()
    {
        // Both buttons open the shop in place of MapView, and btnBack returns to the truck screen.
        Run("click btnNext", "click btnGetCoins");
        Assert.True(Open<ShopView>());
        Assert.False(Open<MapView>());
        Run("click btnBack", "click btnNext", "click btnGetTicket");
        Assert.True(Open<ShopView>());
    }
}
