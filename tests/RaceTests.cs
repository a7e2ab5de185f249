/*
 * Checks the race scene's controls, info panel, pause menu, results screen and level entry by
 * pressing buttons by name through Click and Run command strings. After each step it reads state
 * on singletons such as InputSystem, RCC_Camera, SetManager and GameMgr, and on the recorders of
 * ads, social requests and opened URLs. A fresh race is loaded before every test, and the pause
 * and results tests share one helper because both screens carry the same rank, level and game
 * buttons. Inspect fills private fields by reflection so a UILevel can be built by hand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts in a freshly loaded race.
    /// </summary>
    public RaceTests()
    {
        LoadRace();
    }

    /// <summary>
    /// Last throws when nothing was recorded, so a button that opened no URL fails right here.
    /// </summary>
    private static string LastUrl()
    {
        return Application.openedURLs.Last();
    }

    /// <summary>
    /// Every check reads only the newest recorded entry, so each assert has to follow its own
    /// click. Otherwise a missing request would pass on the previous one.
    /// </summary>
    private static void ClickRankAchievementAndGames()
    {
        Click("btnRank");
        Assert.Equal("show leaderboards", Social.asked.Last());
        Click("btnLevel");
        Assert.Equal("show achievements", Social.asked.Last());
        Click("btnGame1");
        Assert.Equal("market://details?id=" + ADInfo.link1, LastUrl());
        Click("btnGame2");
        Assert.Equal("market://details?id=" + ADInfo.link2, LastUrl());
    }

    [Fact]
    public void ControlsSteerBrakeFireNitroAndTurnTheCamera()
    {
        // Scene "0" is the race that the constructor loaded.
        Assert.Equal("0", SceneManager.GetActiveScene().name);
        InputSystem input = InputSystem.inputSystem;
        Run("press btnSteerLeft");
        Assert.True(input.left);
        // Left is released before right is pressed, so each flag is shown to clear on its own.
        Run("release btnSteerLeft", "press btnSteerRight");
        Assert.False(input.left);
        Assert.True(input.right);
        Run("release btnSteerRight");
        Assert.False(input.right);
        // Every brake button must set input.brake while held and clear it on release.
        foreach (string brake in new[] { "btnBrakeW", "btnBrakeG", "btnBrakeA1", "btnBrakeA2" })
        {
            Run("press " + brake);
            Assert.True(input.brake);
            Run("release " + brake);
            Assert.False(input.brake);
        }
        foreach (string full in new[] { "btnFullG", "btnFullA1", "btnFullA2", "btnFullW" })
        {
            // The flag is reset before each click so that each button has to set it itself.
            // Otherwise a value left over from the previous button would pass.
            GameMgr.Instance.playerCarControll.useNitro = false;
            Click(full);
            Assert.True(GameMgr.Instance.playerCarControll.useNitro);
        }
        // The camera cycles TPS, then FPS, then WHEEL, then back to TPS: one click gives FPS with
        // CameraType 1, and two more clicks return to TPS.
        Click("btnCamera");
        Assert.Equal(RCC_Camera.CameraMode.FPS, RCC_Camera.Instance.cameraMode);
        Assert.Equal(1, SetManager.Instance.CameraType);
        Click("btnCamera");
        Click("btnCamera");
        Assert.Equal(RCC_Camera.CameraMode.TPS, RCC_Camera.Instance.cameraMode);
        // FPS stored in the garage's Settings: the next race opens in FPS and steps on from it.
        Run("click btnPause", "click btnMenu", "click btnSet", "set dropCamera 1");
        // Reloading proves the dropdown choice was stored: the new race starts in FPS, so two
        // clicks reach TPS instead of three.
        LoadRace();
        Assert.Equal(RCC_Camera.CameraMode.FPS, RCC_Camera.Instance.cameraMode);
        Click("btnCamera");
        Assert.Equal(RCC_Camera.CameraMode.WHEEL, RCC_Camera.Instance.cameraMode);
        Click("btnCamera");
        Assert.Equal(RCC_Camera.CameraMode.TPS, RCC_Camera.Instance.cameraMode);
    }

    [Fact]
    public void RaceInfoShowsBestTimeLapsCarsAndStarMarks()
    {
        // The arguments map to best minute 1, second 2 and millisecond 3, lap 2, 6 cars and 3
        // laps, and each shows up padded or prefixed as asserted.
        GameInfoViewPresenter.Instance.Show(1, 2, 3, 2, 6, 3);
        Assert.Equal("01:", Txt("txtBestMinute"));
        Assert.Equal("02:", Txt("txtBestSecond"));
        Assert.Equal("03", Txt("txtBestMilliSecond"));
        Assert.Equal("2", Txt("txtLap"));
        Assert.Equal("/3", Txt("txtLapNum"));
        Assert.Equal("/6", Txt("txtCarsNum"));
        // A limit of 125.4 s shows as 02:05:40, the last field being the fraction in two digits.
        // The two-star and three-star marks are 10 s and 20 s lower: 115.4 gives 01:55:40 and
        // 105.4 gives 01:45:40.
        GameInfoViewPresenter.Instance.ShowLimitTime(125.4f);
        Assert.Equal("02:05:40", Txt("txtOneStar"));
        Assert.Equal("01:55:40", Txt("txtTwoStar"));
        Assert.Equal("01:45:40", Txt("txtThreeStar"));
    }

    [Fact]
    public void PauseStopsTheRaceAndItsMenuWorks()
    {
        AudioSource engine = GameMgr.Instance.playerCarControll.engineSoundOn;
        // The control type is set before pausing, so the controller value of 2 shows that the
        // pause menu picks up the stored setting.
        SetManager.Instance.ControlType = 2;
        // The ad count is taken as a baseline, so pausing must ask for exactly one ad.
        int ads = Ads.ads.asked.Count;
        Click("btnPause");
        Assert.True(Open<PauseView>());
        Assert.False(Open<GameView>());
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(ads + 1, Ads.ads.asked.Count);
        Assert.False(engine.enabled || engine.isPlaying);
        Assert.False(SoundManager.Instance.musicAudioCSource.enabled);
        Assert.Equal(2, InputSystem.inputSystem.controller);

        Click("btnSound");
        Assert.True(SetManager.Instance.SoundMute);
        Assert.False(Shown("imgSound"));
        Click("btnBlur");
        Assert.False(SetManager.Instance.Blur);
        // The dropdowns take effect at once, while still paused: camera index 2 is WHEEL, and
        // control index 0 sets the controller to 0.
        Run("set dropCamera 2", "set dropControl 0");
        Assert.Equal(RCC_Camera.CameraMode.WHEEL, RCC_Camera.Instance.cameraMode);
        Assert.Equal(0, InputSystem.inputSystem.controller);
        // The volume is set before the settings panel opens, so the slider must be filled from
        // SetManager. Moving the slider then writes 0.5 back.
        SetManager.Instance.MusicVolume = 0.8f;
        Click("btnShowSet");
        Assert.Equal(0.8f, Host.Find<Slider>("musicSlider").value);
        Run("set musicSlider 0.5", "click btnCloseSet");
        Assert.Equal(0.5f, SetManager.Instance.MusicVolume);
        ClickRankAchievementAndGames();

        // Resuming has to undo every pause effect and also carry the volume chosen in the pause
        // settings over to the music.
        Click("btnResume");
        Assert.True(Open<GameView>());
        Assert.False(Open<PauseView>());
        Assert.Equal(1, Time.timeScale);
        Assert.True(engine.enabled && engine.isPlaying);
        Assert.Equal(0.5f, SoundManager.Instance.BGMVolume);
    }

    [Fact]
    public void PauseRestartsTheRaceAfterAnAdOrGoesToTheGarage()
    {
        GameView race = GameViewPresenter.Instance.ViewComponent;
        Click("btnPause");
        // This baseline is taken after the pause, so the pause's own ad is not counted and only
        // the restart's interstitial is.
        int ads = Ads.ads.asked.Count;
        Click("btnRestart");
        Assert.True(Shown("txtLoading"));
        Assert.Equal("interstitial", Ads.ads.asked.Last());
        Assert.Equal(ads + 1, Ads.ads.asked.Count);
        // After 1.1 s the same scene is loaded again, and a different GameView instance shows it
        // really was reloaded.
        Run("wait 1.1");
        Assert.Equal("0", SceneManager.GetActiveScene().name);
        Assert.NotSame(race, GameViewPresenter.Instance.ViewComponent);
        Assert.True(Open<GameView>());

        // The menu button leaves the race for the Garage scene, which opens on the truck view.
        Run("click btnPause", "click btnMenu");
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Assert.True(Open<CarsView>());
    }

    [Fact]
    public void ResultsShowTheRaceAndTheRatePromptTwice()
    {
        // Star 2 lights two of the three stars; the time fields come out zero-padded to two
        // digits.
        OverArgs result = new OverArgs { star = 2, rank = 3, minute = 1, second = 2, millisecond = 3, flyTime = 4, flyCoins = 40, NosTime = 5, NosCoins = 50, safeTime = 6, safeCoins = 60, allCoins = 150 };
        OverViewPresenter.Instance.Show(result);
        Assert.True(Open<OverView>());
        Assert.Equal(new[] { Color.white, Color.white, Color.gray }, OverViewPresenter.Instance.ViewComponent.stars.Select(s => s.color));
        string[] texts = { "txtRank", "txtTime", "txtFlyTime", "txtFlyCoins", "txtNitroTime", "txtNitroCoins", "txtSafeTime", "txtSafeCoins", "txtCoins" };
        // Passing false collects only active Text objects, so First throws if any listed field is
        // hidden.
        Text[] shown = OverViewPresenter.Instance.ViewComponent.ViewObject.transform.GetComponentsInChildren<Text>(false);
        Assert.Equal(new[] { "3", "01:02:03", "04", "40", "05", "50", "06", "60", "150" }, texts.Select(t => shown.First(s => s.name == t).text));
        // The rate prompt is closed on the first and second showings; by the third showing it no
        // longer appears.
        Assert.True(Shown("imgRate"));
        Click("btnClose");
        Assert.False(Shown("imgRate"));
        OverViewPresenter.Instance.Show(result);
        Click("btnClose");
        OverViewPresenter.Instance.Show(result);
        Assert.False(Shown("imgRate"));

        ClickRankAchievementAndGames();
        Click("btnRate");
        // Rate opens the game's own store page, and the shared text must contain its identifier.
        Assert.Equal("market://details?id=" + Application.identifier, LastUrl());
        Click("btnShare");
        Assert.Contains(Application.identifier, ShareSheet.shared.Last());

        // Restart reloads race "0" and closes the results, while Next goes to the Garage.
        Click("btnRestart");
        Assert.Equal("0", SceneManager.GetActiveScene().name);
        Assert.False(Open<OverView>());
        OverViewPresenter.Instance.Show(result);
        Click("btnNext");
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ALevelEntryShowsItsLevelAndReportsATap()
    {
        // The entry is activated only after every private field of UILevel has been filled.
        GameObject entry = Scenes.Obj("Level", null, false);
        UILevel level = entry.AddComponent<UILevel>();
        Inspect(level, "txtLevel", Scenes.Txt("txtLevel", entry));
        Inspect(level, "txtName", Scenes.Txt("txtName", entry));
        Inspect(level, "btnBg", Scenes.Add<Button>("btnBg", entry));
        Inspect(level, "imgLock", Scenes.Add<Image>("imgLock", entry));
        // All three star images share the name "imgStar". Finding two of them after Star 2 shows
        // that one is hidden.
        Inspect(level, "imgStars", Enumerable.Range(0, 3).Select(i => Scenes.Add<Image>("imgStar", entry)).ToArray());
        entry.SetActive(true);
        int tapped = 0, taps = 0;
        level.OnClickLevel = i => { tapped = i; taps++; };

        level.UpdateInfo(new Level { Index = 5, Name = "Dunes", Star = 2, Lock = true });
        Assert.Equal("5", Txt("txtLevel"));
        Assert.Equal("Dunes", Txt("txtName"));
        Assert.Equal(2, Host.FindAll<Image>("imgStar").Count);
        Assert.True(Shown("imgLock"));
        Click("btnBg");
        Assert.Equal(5, tapped);

        // The second level leaves Star and Lock at their defaults. A tap count of 2 proves the
        // callback fires once for each click.
        level.UpdateInfo(new Level { Index = 7, Name = "Snow" });
        Click("btnBg");
        Assert.Equal(7, tapped);
        Assert.Equal(2, taps);
    }

    /// <summary>
    /// GetField returns null for a name that does not exist, so SetValue then throws; names must
    /// match UILevel's private instance fields exactly.
    /// </summary>
    private static void Inspect(object component, string field, object value)
    {
        component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(component, value);
    }
}
