// The start's scene building: what Unity would load from the Garage and race scene files. Each
// scene's objects are named as the views look them up, and the inspector fields are set before the
// objects wake, with blank placeholder sprites and clips. The game's own logic stays in src/.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Clip order matters here: Managers gives clips[0] to the looping music source.
    /// </summary>
    public static readonly string[] ClipNames = { "BGM0", "click", "TapOK", "TapLightly", "TapList", "CarUnlock", "UpSucced", "Painting", "menu_play" };

    public static void Build(string sceneName)
    {
        // Any name other than Garage builds the race scene.
        if (sceneName == "Garage")
        {
            Garage();
        }
        else
        {
            Race();
        }
    }

    public static GameObject Obj(string name, GameObject parent, bool active = true, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // An object made inactive keeps its components asleep and its children hidden until
        // SetActive(true).
        go.SetActive(active);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.parent = parent == null ? null : parent.transform;
        return go;
    }

    public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        // Each component gets a fresh object of that name, so every element is its own GameObject
        // that Host.FindAll can match.
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static Text Txt(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = Add<Text>(name, parent, active);
        t.text = text;
        return t;
    }

    public static void Buttons(GameObject parent, params string[] names)
    {
        // One new button per name, in the given order, which is the order Screen lists them in.
        foreach (string name in names)
        {
            Add<Button>(name, parent);
        }
    }

    public static void Texts(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            Txt(name, parent);
        }
    }

    /// <summary>A view on an object of its own, with its panel as ViewObject; the caller fills the
    /// panel and then activates the returned holder, which wakes the view.</summary>
    private static T View<T>(out GameObject panel, bool open = false) where T : ViewMono, new()
    {
        // The holder starts inactive, so adding the view does not wake it before ViewObject is set
        // and the panel is filled.
        GameObject holder = Obj(typeof(T).Name, null, false);
        T view = holder.AddComponent<T>();
        // Panels start hidden unless open is true; only the race's game and info panels pass true.
        panel = Obj(typeof(T).Name + "Panel", holder, open);
        view.ViewObject = panel;
        return view;
    }

    private static AudioClip Clip(string name)
    {
        // A blank clip carrying only its name.
        return new AudioClip { name = name };
    }

    private static Sprite[] Sprites(string prefix, int count)
    {
        // Names run from prefix0 to prefix(count-1): Sprites("scene", 4) gives scene0 to scene3.
        return Enumerable.Range(0, count).Select(i => new Sprite { name = prefix + i }).ToArray();
    }

    /// <summary>The dropdown starts on option 0, the control one on 1, as the default settings.</summary>
    private static Dropdown Drop(string name, GameObject parent)
    {
        Dropdown drop = Add<Dropdown>(name, parent);
        drop.value = name == "dropControl" ? 1 : 0;
        return drop;
    }

    private static GameMgr Managers()
    {
        // The holder stays inactive until every manager is added and the sound fields are set, so
        // none wakes with them empty; both scenes call this, so each scene has its own set.
        GameObject managers = Obj("Managers", null, false);
        GameMgr gameMgr = managers.AddComponent<GameMgr>();
        managers.AddComponent<UIAnimation>();
        managers.AddComponent<CarManager>();
        managers.AddComponent<MapManager>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        // One clip per name, in ClipNames order; the music source loops the first.
        sound.clips = ClipNames.Select(Clip).ToArray();
        sound.musicAudioCSource = Add<AudioSource>("Music", managers);
        sound.musicAudioCSource.clip = sound.clips[0];
        sound.musicAudioCSource.loop = true;
        sound.btnAudioSource = Add<AudioSource>("Sounds", managers);
        managers.SetActive(true);
        return gameMgr;
    }

    private static void Garage()
    {
        Managers();

        // The same container is handed to the map view as carContatiner further down.
        GameObject carPos = Obj("CarPos", null);
        GameObject carContainer = Obj("carContatiner", carPos);
        // One truck per GameData.carPrice entry, the same table CarManager counts its cars from,
        // so the array index lines up with the car ids.
        GameObject[] trucks = Enumerable.Range(0, GameData.carPrice.Length).Select(i =>
        {
            // Trucks start hidden, and each gets its own body and spoiler materials, so a paint
            // change touches one truck only.
            PlayShare truck = Add<PlayShare>("Truck" + i, carContainer, false);
            truck.bodyMaterial = new Material { name = "Body" + i };
            truck.spoilerMaterial = new Material { name = "Spoiler" + i };
            return truck.gameObject;
        }).ToArray();

        GameObject menuPanel;
        MenuView menu = View<MenuView>(out menuPanel);
        menu.txt = Txt("txtPlay", menuPanel, "PLAY");
        // Names such as btnGame1 and btnBack recur across panels; Host.Find picks the nth active
        // one, so a click index is needed only when two such panels are open at once.
        Buttons(menuPanel, "btnPlay", "btnMore", "btnExit", "btnGame1", "btnGame2");
        menu.gameObject.SetActive(true);

        GameObject carsPanel;
        CarsView cars = View<CarsView>(out carsPanel);
        Texts(carsPanel, "txtPlayerCoins", "txtPlayerTickets", "txtPlayerStars", "txtPrice", "txtCarLevel");
        // Builds txtSpeedLevel, txtSpeedCost, btnUpSpeed and so on, the names CarsView.UpdateStat
        // and its upgrade cases look up.
        foreach (string stat in new[] { "Speed", "Brake", "Fuel", "Acc" })
        {
            Texts(carsPanel, "txt" + stat + "Level", "txt" + stat + "Cost");
            Buttons(carsPanel, "btnUp" + stat);
        }
        Add<Image>("imgLock", carsPanel);
        Buttons(carsPanel, "btnBack", "btnNext", "btnPreCar", "btnNextCar", "btnBuyCar", "btnFreeCoins", "btnFreeTickets",
            "btnOpenShop", "btnShowColor", "btnBonus", "btnShowSign", "btnRate", "btnShare", "btnRank", "btnLevel", "btnSet",
            "btnGame1", "btnGame2", "btnGame3");
        // The colour panel starts hidden until CarsView.OnBtnShowColor opens it.
        GameObject colorPanel = Add<Image>("imgColor", carsPanel, false).gameObject;
        cars.colors = new[] { Color.white, new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0), new Color(0, 0, 0) };
        // Buttons btnColor0 to btnColor5, one per entry of colors; CarsView reads the index from
        // the name to pick colors[i].
        Buttons(colorPanel, cars.colors.Select((c, i) => "btnColor" + i).ToArray());
        Buttons(colorPanel, "btnColorRest", "btnApplyColor", "btnCloseColor");
        GameObject signPanel = Add<Image>("imgSign", carsPanel, false).gameObject;
        // Seven days: btnSign0 to btnSign6 with hidden imgSigned0 to imgSigned6, matching the
        // seven-step loop of CarsView.ShowSign.
        for (int i = 0; i < 7; i++)
        {
            Add<Button>("btnSign" + i, signPanel);
            Add<Image>("imgSigned" + i, signPanel, false);
        }
        Txt("txtSignTime", signPanel);
        Buttons(signPanel, "btnCloseSign");
        cars.cars = trucks;
        // The draw component sits on the view's holder, while its text is inside the panel.
        cars.bonus = cars.gameObject.AddComponent<Bonus>();
        cars.bonus.txtBonus = Txt("txtBonus", carsPanel);
        cars.gameObject.SetActive(true);

        // An inactive holder, so the template entry and its components stay asleep and unseen
        // here; the map view gets it as selectMap.
        GameObject prefabs = Obj("Prefabs", null, false);
        GameObject entry = Obj("selectMap", prefabs);
        ((RectTransform)entry.transform).sizeDelta = new Vector2(200, 100);
        MapSelelct select = entry.AddComponent<MapSelelct>();
        // The entry's text, image and button fields are wired to its own children.
        select.txtSceneName = Txt("txtSceneName", entry);
        select.txtModeName = Txt("txtModeName", entry);
        select.txtStar = Txt("txtStar", entry);
        select.txtLockedStar = Txt("txtLockedStar", entry);
        select.imgLock = Add<Image>("imgLock", entry);
        select.btnSelect = Add<Button>("btnSelectMap", entry);

        GameObject mapPanel;
        MapView map = View<MapView>(out mapPanel);
        Texts(mapPanel, "txtPlayerTickets", "txtPlayerCoins", "txtPlayerStars");
        Buttons(mapPanel, "btnBack", "btnGetCoins", "btnGetTicket");
        GameObject groups = Add<Image>("imgSelectGameLevel", mapPanel).gameObject;
        for (int i = 0; i < 4; i++)
        {
            // Four group buttons, btnMap0 to btnMap3, at x = -450, -150, 150 and 450 (-450 + 300
            // i).
            Obj("btnMap" + i, groups, true, -450 + 300 * i, 0).AddComponent<Button>();
        }
        Buttons(groups, "btnNext");
        Add<Image>("imgMapbg", groups);
        Texts(groups, "txtstarAmateur", "txtstarUrban", "txtstarClub", "txtstarProfessional");
        // The track panel starts hidden; its container sits at (-400, 100).
        GameObject tracks = Add<Image>("imgSelectGameMap", mapPanel, false).gameObject;
        map.mapContainer = (RectTransform)Obj("mapContainer", tracks, true, -400, 100).transform;
        Add<Image>("imgSelected", tracks);
        Add<Image>("imgMap", tracks);
        Texts(tracks, "txtBestTime", "txtLimitCar", "txtMapDes");
        Obj("btnPlay", tracks, true, 400, -250).AddComponent<Button>();
        // Starts inactive and below the play button, at y -600 against -250.
        Obj("imgBtnPlayFromPos", tracks, false, 400, -600).AddComponent<Image>();
        // The loading overlay starts hidden, with its text already set.
        map.Load = Obj("Load", mapPanel, false);
        Txt("txtLoading", map.Load, "Loading...");
        map.carContatiner = carContainer;
        map.selectMap = entry;
        // Four scene names with sprites scene0 to scene3; car classes, mode names and mode texts
        // have five entries each.
        map.sceneName = new[] { "Desert", "Snow Pass", "Harbour", "Canyon" };
        map.sceneSprite = Sprites("scene", 4);
        map.cardes = new[] { "Class C trucks", "Class B trucks", "Class A trucks", "Class S trucks", "Any truck" };
        map.modename = new[] { "Classic", "Knockout", "Time Limit", "One vs One", "Sprint" };
        map.modedes = new[] { "Finish first.", "The last truck of each lap is out.", "Finish before the time runs out.", "Beat one rival.", "Set the fastest lap." };
        map.gameObject.SetActive(true);

        GameObject shopPanel;
        ShopView shop = View<ShopView>(out shopPanel);
        Texts(shopPanel, "txtPlayerTickets", "txtPlayerCoins", "txtPlayerStars");
        Buttons(shopPanel, "btnBack");
        // Ten item buttons, btnShopItem0 to btnShopItem9.
        Buttons(shopPanel, Enumerable.Range(0, 10).Select(i => "btnShopItem" + i).ToArray());
        // The shop gets the same CarPos the trucks hang under.
        shop.CarPos = carPos.transform;
        shop.gameObject.SetActive(true);

        GameObject setPanel;
        SetView set = View<SetView>(out setPanel);
        GameObject setWindow = Add<Image>("imgSet", setPanel).gameObject;
        Buttons(setWindow, "btnSound", "btnBlur", "btnClose");
        Add<Image>("imgSound", setWindow);
        Add<Image>("imgBlur", setWindow);
        Txt("txtSound", setWindow, "Sound");
        Txt("txtBlur", setWindow, "Blur");
        // The set view takes these three as object names, matching the objects built just above,
        // not as components.
        set.txtSound = "txtSound";
        set.txtBlur = "txtBlur";
        set.imgSet = "imgSet";
        set.dropCamera = Drop("dropCamera", setWindow);
        set.dropControl = Drop("dropControl", setWindow);
        set.musicSlider = Add<Slider>("musicSlider", setWindow);
        set.soundSlider = Add<Slider>("soundSlider", setWindow);
        set.gameObject.SetActive(true);

        GameObject sharePanel;
        ShareView share = View<ShareView>(out sharePanel);
        Txt("txtTitle", sharePanel);
        Buttons(sharePanel, "btnLeft", "btnRight", "btnClose", "btnYes", "btnNo");
        share.gameObject.SetActive(true);

        GameObject promoPanel;
        PopularizeView promo = View<PopularizeView>(out promoPanel);
        promo.TGIcon = Add<Image>("imgIcon", promoPanel);
        promo.TGXc = Add<Image>("imgXc", promoPanel);
        Txt("txtTgName", promoPanel);
        Buttons(promoPanel, "btnGame3", "btnClose");
        // Icons, xc sprites and names are three each.
        promo.icons = Sprites("icon", 3);
        promo.xcs = Sprites("xc", 3);
        promo.tgNane = new[] { "Moto Fast Race", "Drift Car Racing", "Moto Traffic" };
        promo.gameObject.SetActive(true);

        GameObject tipPanel;
        TipView tip = View<TipView>(out tipPanel);
        Txt("txtMessage", tipPanel);
        tip.gameObject.SetActive(true);
    }

    private static void Race()
    {
        GameMgr gameMgr = Managers();
        // A top-level camera object; Screen reads its mode through RCC_Camera.Instance in the
        // race.
        Add<RCC_Camera>("Camera", null);
        // The truck stays inactive while its controller and engine source are set, and the engine
        // sound starts only after it is active.
        GameObject truck = Obj("PlayerTruck", null, false);
        gameMgr.playerCarControll = truck.AddComponent<RCC_CarController>();
        gameMgr.playerCarControll.engineSoundOn = truck.AddComponent<AudioSource>();
        gameMgr.playerCarControll.engineSoundOn.loop = true;
        truck.SetActive(true);
        gameMgr.playerCarControll.engineSoundOn.Play();
        // Screen's race line needs InputSystem.inputSystem, which it checks for null.
        Obj("Input", null).AddComponent<InputSystem>();

        GameObject gamePanel;
        GameView game = View<GameView>(out gamePanel, true);
        Buttons(gamePanel, "btnSteerLeft", "btnSteerRight", "btnFullG", "btnFullA1", "btnFullA2", "btnFullW",
            "btnBrakeW", "btnBrakeG", "btnBrakeA1", "btnBrakeA2", "btnCamera", "btnPause");
        game.gameObject.SetActive(true);

        GameObject infoPanel;
        GameInfoView info = View<GameInfoView>(out infoPanel, true);
        Add<Image>("imgFuel", infoPanel);
        Texts(infoPanel, "txtCurrentSpeed", "txtRank", "txtCarsNum", "txtLap", "txtLapNum", "txtNexteltminationTime",
            "txtMinute", "txtSecond", "txtMilliSecond", "txtBestMinute", "txtBestSecond", "txtBestMilliSecond",
            "txtSafeTime", "txtFlyTime", "txtFullTime");
        // Three star texts start hidden.
        foreach (string star in new[] { "txtThreeStar", "txtTwoStar", "txtOneStar" })
        {
            Txt(star, infoPanel, "", false);
        }
        info.gameObject.SetActive(true);

        GameObject pausePanel;
        PauseView pause = View<PauseView>(out pausePanel);
        GameObject pauseMenu = Add<Image>("imgPause", pausePanel).gameObject;
        Buttons(pauseMenu, "btnResume", "btnMenu", "btnRestart", "btnShowSet", "btnSound", "btnBlur",
            "btnGame1", "btnGame2", "btnLevel", "btnRank");
        Add<Image>("imgSound", pauseMenu);
        Add<Image>("imgBlur", pauseMenu);
        Txt("txtSound", pauseMenu, "Sound");
        Txt("txtBlur", pauseMenu, "Blur");
        pause.dropCamera = Drop("dropCamera", pauseMenu);
        pause.dropControl = Drop("dropControl", pauseMenu);
        // The pause panel holds a second, hidden window named imgSet with the sliders and
        // btnCloseSet, while the dropdowns sit on the pause menu itself.
        GameObject setWindow = Add<Image>("imgSet", pausePanel, false).gameObject;
        pause.musicSlider = Add<Slider>("musicSlider", setWindow);
        pause.soundSlider = Add<Slider>("soundSlider", setWindow);
        Buttons(setWindow, "btnCloseSet");
        Add<Image>("imgRestart", pausePanel, false);
        pause.Load = Obj("Load", pausePanel, false);
        Txt("txtLoading", pause.Load, "Loading...");
        pause.gameObject.SetActive(true);

        GameObject overPanel;
        OverView over = View<OverView>(out overPanel);
        Texts(overPanel, "txtRank", "txtTime", "txtFlyTime", "txtFlyCoins", "txtNitroTime", "txtNitroCoins",
            "txtSafeTime", "txtSafeCoins", "txtCoins");
        // Three star images, all grey to start.
        over.stars = Enumerable.Range(0, 3).Select(i => Add<Image>("imgStar" + i, overPanel)).ToArray();
        foreach (Image star in over.stars)
        {
            star.color = Color.gray;
        }
        Buttons(overPanel, "btnRank", "btnLevel", "btnRate", "btnShare", "btnRestart", "btnNext", "btnGame1", "btnGame2");
        // The rate prompt starts hidden inside the result panel.
        GameObject rate = Add<Image>("imgRate", overPanel, false).gameObject;
        Txt("txtRate", rate, "Enjoying the game? Rate it!");
        Buttons(rate, "btnRate2", "btnClose");
        over.gameObject.SetActive(true);
    }
}
