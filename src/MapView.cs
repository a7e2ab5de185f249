/*
 * Drives the track-selection screen in two stages. The first is a level panel showing star totals
 * per difficulty; the second is a scrolling list of map cards built from MapArgs. Button presses
 * and card clicks go out as ViewEvents. The public Show methods fill and animate each stage. Start
 * caches the panels' resting positions, and every slide is computed from those cached values, so
 * the Show methods depend on Start having run. mapId holds the difficulty last highlighted and is
 * the value btnNext reports.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MapView : ViewMono {
    public const string btnBack = "btnBack";
    public const string btnGetFree = "btnGetFree";
    public const string btnGetFreeCoins = "btnGetFreeCoins";
    public const string btnPlay = "btnPlay";
    public const string btnAmateur = "btnAmateur";
    public const string btnUnLockedAmateur = "btnUnLockedAmateur";
    public const string btnUrban = "btnUrban";
    public const string btnUnLockedUrban = "btnUnLockedUrban";
    public const string btnClub = "btnClub";
    public const string btnUnLockedClub = "btnUnLockedClub";
    public const string btnProfessional = "btnProfessional";
    public const string btnUnLockedProfe = "btnUnLockedProfe";
    public const string btnUnLockedClassic = "btnUnLockedClassic";
    public GameObject carContatiner;
    public GameObject Load;
    public RectTransform mapContainer;
    public GameObject selectMap;
    /// <summary>
    /// sceneName and sceneSprite are indexed by MapArgs.sceneId, modename and modedes by gameMode,
    /// and cardes by limitCar. Each array must cover every id the map data uses.
    /// </summary>
    public string[] sceneName;
    public Sprite[] sceneSprite;
    public string[] cardes;
    public string[] modedes;
    public string[] modename;
    [HideInInspector]
    public Text txtPlayerTickets;
    [HideInInspector]
    public Text txtPlayerCoins;
    [HideInInspector]
    public Text txtPlayerStars;

    private string txtstarAmateur = "txtstarAmateur";
    private string txtUnLockedAmateur = "txtUnLockedAmateur";
    private string txtstarUrban = "txtstarUrban";
    private string txtUnLockedUrban = "txtUnLockedUrban";
    private string txtstarClub = "txtstarClub";
    private string txtUnLockedClub = "txtUnLockedClub";
    private string txtstarProfessional = "txtstarProfessional";
    private string txtUnLockedProfe = "txtUnLockedProfe";
    private string txtstarClassic = "txtstarClassic";
    private string txtUnLockedClassic = "txtUnLockedClassic";
    private string txtLimitCar = "txtLimitCar";
    private string txtBestTime = "txtBestTime";
    private string txtMapDes = "txtMapDes";
    private string imgSelectGameLevel = "imgSelectGameLevel";
    private string imgSelectGameMap = "imgSelectGameMap";
    private string imgMap = "imgMap";
    private RectTransform imgSelectGameLevelRct;
    private Vector3 imgSelectGameLevelPos;
    private RectTransform imgSelectGameMapRct;
    private Vector3 imgSelectGameMapPos;
    private RectTransform BtnPlayRct;
    private Vector3 imgBtnPlayFromPos;
    private Vector3 imgBtnPlayToPos;
    /// <summary>
    /// Holds the cards created by the last ShowSelectGameMapList call. ShowSelectMap indexes into
    /// it by MapArgs.index.
    /// </summary>
    private List<GameObject> mapList = new List<GameObject>();
    /// <summary>
    /// Index of the highlighted difficulty button. It is set through SetMapBG and sent with
    /// btnNext.
    /// </summary>
    private int mapId;
    protected override void Awake() {
        base.Awake();
        txtPlayerTickets = TextDict["txtPlayerTickets"];
        txtPlayerCoins = TextDict["txtPlayerCoins"];
        txtPlayerStars = TextDict["txtPlayerStars"];
        gameObject.AddComponent<MapViewPresenter>();
    }

    public override void ShowPanel() {
        base.ShowPanel();
        carContatiner.SetActive(false);
    }
    public override void HidePanel() {
        base.HidePanel();
        carContatiner.SetActive(true);
    }

    /// <summary>
    /// Resting positions are read once here, before any animation moves the panels, so later slides
    /// return to the layout's original spots. The play button's start point comes from a separate
    /// placeholder image's position.
    /// </summary>
    void Start() {
        imgSelectGameLevelRct = ImgDict[imgSelectGameLevel].GetComponent<RectTransform>();
        imgSelectGameLevelPos = imgSelectGameLevelRct.localPosition;
        BtnPlayRct = ButtonDict[btnPlay].GetComponent<RectTransform>();
        imgBtnPlayFromPos = ImgDict["imgBtnPlayFromPos"].GetComponent<RectTransform>().localPosition;
        imgBtnPlayToPos = BtnPlayRct.localPosition;
        imgSelectGameMapRct = ImgDict[imgSelectGameMap].GetComponent<RectTransform>();
        imgSelectGameMapPos = imgSelectGameMapRct.localPosition;
    }

    protected override bool HandButton(GameObject btn) {
        switch (btn.name) {
            case btnPlay:
                OnSendMessage.Invoke(ViewEvent.LoadScene, null);
                break;
            case btnBack:
                // The Back payload tells the receiver which stage is open: false while the map
                // list is showing, true while the level panel is.
                if (ImgDict[imgSelectGameMap].gameObject.activeSelf)
                {
                    OnSendMessage.Invoke(ViewEvent.Back, false);
                }
                else{
                    OnSendMessage.Invoke(ViewEvent.Back, true);
                }
                
                break;
            case "btnGetCoins":
                OnSendMessage.Invoke(ViewEvent.OpenShop, null);
                break;
            case "btnGetTicket":
                OnSendMessage.Invoke(ViewEvent.OpenShop, null);
                break;
            // Map buttons only move the highlight; nothing is sent until btnNext.
            case "btnMap0":
                mapId = 0;
                SetMapBG(mapId);
                break;
            case "btnMap1":
                mapId = 1;
                SetMapBG(mapId);
                break;
            case "btnMap2":
                mapId = 2;
                SetMapBG(mapId);
                break;
            case "btnMap3":
                mapId = 3;
                SetMapBG(mapId);
                break;
            case "btnNext":
                OnSendMessage.Invoke(ViewEvent.SelectedLevel, mapId);
                break;
        }
        return true;
    }
    public void ShowSelectGameLevel(SelectGameLevelArgs sg) {
        ImgDict[imgSelectGameMap].gameObject.SetActive(false);
        
        // The level panel starts one Screen.width to the right of its resting spot and slides back
        // over 0.3 seconds. With a width of 1080, it begins at rest x plus 1080.
        Vector3 pos = new Vector3(imgSelectGameLevelPos.x + Screen.width, imgSelectGameLevelPos.y, imgSelectGameLevelPos.z);
        UIAnimation.Instance.TransfromPosition(imgSelectGameLevelRct, pos, imgSelectGameLevelPos, 0.3f, 0.0f, false);
        TextDict[txtstarAmateur].text = sg.amateurCurrentStar + "/" + sg.amateurAllStar;
        TextDict[txtstarUrban].text = sg.urbanCurrentStar + "/" + sg.urbanAllStar;
        TextDict[txtstarClub].text = sg.clubCurrentStar + "/" + sg.clubAllStar;
        TextDict[txtstarProfessional].text = sg.professionCurrentStar + "/" + sg.professionAllStar;
        SetMapBG(sg.mapListID);
    }

    
    public void ShowSelectGameMapList(List<MapArgs> args) {
        // Old cards are destroyed before new ones are built, so repeated calls replace the list
        // instead of adding to it.
        for (int i = 0; i < mapList.Count; i++) {
            Destroy(mapList[i]);
        }
        mapList.Clear();
        Vector3 imgSelectGameMapFromPos = new Vector3(imgSelectGameMapPos.x - Screen.width, imgSelectGameMapPos.y, imgSelectGameMapPos.z);
        Vector3 imgSelectGameLevelEndPos = new Vector3(imgSelectGameLevelPos.x + Screen.width, imgSelectGameLevelPos.y, imgSelectGameLevelPos.z);
        UIAnimation.Instance.TransfromPosition(imgSelectGameLevelRct, imgSelectGameLevelRct.localPosition, imgSelectGameLevelEndPos, 0.3f, 0.0f, true);
        UIAnimation.Instance.TransfromPosition(imgSelectGameMapRct, imgSelectGameMapFromPos, imgSelectGameMapPos, 0.3f, 0.1f, false);
        ImgDict[imgSelectGameLevel].gameObject.SetActive(false);
        ImgDict[imgSelectGameMap].gameObject.SetActive(true);
        // Each card takes its own width plus a 10-unit gap. A 200-wide card gives 210 per slot, so
        // 5 maps make the scroll content 1050 wide, and card 3 sits at x 630.
        float space = selectMap.GetComponent<RectTransform>().sizeDelta.x + 10;
        mapContainer.sizeDelta = new Vector2(args.Count * space, mapContainer.sizeDelta.y);
        for (int i = 0; i < args.Count; i++) {
            GameObject o = Instantiate(selectMap);
            // Setting parent keeps the card's world scale, so localScale is reset to one to make
            // the card follow the container's scale.
            o.transform.parent = mapContainer;
            o.transform.localScale = Vector3.one;
            o.transform.localPosition = new Vector3(i * (o.GetComponent<RectTransform>().sizeDelta.x + 10), 0, 0);
            MapSelelct ms = o.GetComponent<MapSelelct>();
            ms.Init(args[i].id, sceneName[args[i].sceneId], modename[args[i].gameMode], args[i].star, args[i].lockedStarNum, args[i].locked);
            // Each card's click goes through MapClick, which reports the card's id as SelectedMap.
            ms.Click += MapClick;
            mapList.Add(o);
        }
        ImgDict[imgSelectGameLevel].gameObject.SetActive(false);
        ImgDict[imgSelectGameMap].gameObject.SetActive(true);
    }
    public void ShowSelectMap(MapArgs args) {
        // args.index must be a valid position in the current card list. The selection frame jumps
        // to that card's world position.
        ImgDict["imgSelected"].transform.position = mapList[args.index].transform.position;
        ImgDict[imgMap].sprite = sceneSprite[args.sceneId];
        TextDict[txtBestTime].text = args.bestMin.ToString("00") + ":" + args.bestSecond.ToString("00") + ":" + args.bestMillisecond.ToString("00");
        TextDict[txtLimitCar].text = cardes[args.limitCar];
        TextDict[txtMapDes].text = modedes[args.gameMode];
        // The play button is enabled from isPlay, and it slides in from the placeholder spot each
        // time a map is shown.
        ButtonDict[btnPlay].interactable = args.isPlay;
        UIAnimation.Instance.TransfromPosition(BtnPlayRct, imgBtnPlayFromPos, imgBtnPlayToPos, 0.2f, 0.0f);
    }

    public void MapClick(int id) {
        OnSendMessage.Invoke(ViewEvent.SelectedMap, id);
    }

    public void SetMapBG(int id) {
        mapId = id;
        // The id is turned into a button name, so 2 points at btnMap2. The id must match an
        // existing map button.
        ImgDict["imgMapbg"].transform.position = ButtonDict["btnMap" + id].transform.position;
    }



}
