/*
 * Runs the truck-select panel's view side: on waking it attaches a CarsViewPresenter to its own
 * object, then turns each button click, keyed by the clicked object's name, into a ViewEvent sent
 * through OnSendMessage, with a stat index, colour or day as payload where needed. The presenter's
 * replies come back through the public methods, which write texts, lock state and panels by name
 * through TextDict, ImgDict and the set-state helpers. Truck models are switched by activating one
 * of cars and sliding it in with a coroutine, and the sign-in panel runs a second coroutine for
 * its countdown.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Truck-select panel: one truck model on show with its price, class, lock and stats, and the
/// colour and daily sign-in panels.
/// </summary>
public class CarsView : ViewMono
{
    /// <summary>
    /// Each value must equal an object name built in the scene, since HandButton switches on
    /// btn.name; being const lets them serve as case labels.
    /// </summary>
    public const string btnBack = "btnBack";
    public const string btnNext = "btnNext";
    public const string btnPreCar = "btnPreCar";
    public const string btnNextCar = "btnNextCar";
    public const string btnBuyCar = "btnBuyCar";
    public const string btnFreeCoins = "btnFreeCoins";
    public const string btnFreeTickets = "btnFreeTickets";
    public const string btnOpenShop = "btnOpenShop";
    public const string btnShowColor = "btnShowColor";
    public const string btnColorRest = "btnColorRest";
    public const string btnApplyColor = "btnApplyColor";
    public const string btnCloseColor = "btnCloseColor";
    public const string btnUpSpeed = "btnUpSpeed";
    public const string btnUpBrake = "btnUpBrake";
    public const string btnUpFuel = "btnUpFuel";
    public const string btnUpAcc = "btnUpAcc";
    public const string btnBonus = "btnBonus";
    public const string btnShowSign = "btnShowSign";
    public const string btnCloseSign = "btnCloseSign";
    public const string btnRate = "btnRate";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnSet = "btnSet";
    public const string btnGame1 = "btnGame1";
    public const string btnGame2 = "btnGame2";
    public const string btnGame3 = "btnGame3";
    // The colour buttons are btnColor0, btnColor1 ... and send colors[i]; the sign-in buttons are
    // btnSign0 to btnSign6 and send their day.
    public const string btnColor = "btnColor";
    public const string btnSign = "btnSign";

    /// <summary>
    /// Names of the panel objects this view shows, hides or writes, looked up through its
    /// dictionaries and helpers.
    /// </summary>
    private string imgColor = "imgColor";
    private string imgSign = "imgSign";
    private string imgLock = "imgLock";
    private string imgSigned = "imgSigned";
    private string txtSignTime = "txtSignTime";

    public GameObject[] cars;
    public Color[] colors;
    public Bonus bonus;
    [HideInInspector]
    public GameObject CurrCarObj;
    /// <summary>
    /// The running slide, kept so a new one can stop it first.
    /// </summary>
    private Coroutine slide;
    /// <summary>
    /// Time of the last claim, set by ShowSign and read by the countdown.
    /// </summary>
    private DateTime lastSign;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<CarsViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        // A button the base class handles is not looked at here.
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case btnBack:
                OnSendMessage(ViewEvent.Back);
                break;
            case btnNext:
                OnSendMessage(ViewEvent.Next);
                break;
            case btnPreCar:
                OnSendMessage(ViewEvent.PreCar);
                break;
            case btnNextCar:
                OnSendMessage(ViewEvent.NextCar);
                break;
            case btnBuyCar:
                OnSendMessage(ViewEvent.BuyCar);
                break;
            case btnFreeCoins:
                OnSendMessage(ViewEvent.FreeCoins);
                break;
            case btnFreeTickets:
                OnSendMessage(ViewEvent.FreeTickets);
                break;
            case btnOpenShop:
                OnSendMessage(ViewEvent.OpenShop);
                break;
            case btnShowColor:
                OnSendMessage(ViewEvent.ShowColor);
                break;
            case btnColorRest:
                OnSendMessage(ViewEvent.ColorRest);
                break;
            case btnApplyColor:
                OnSendMessage(ViewEvent.ApplyColor);
                break;
            case btnCloseColor:
                // Closing the colour panel is handled here with no event.
                SetImageState(imgColor, false);
                break;
            case btnUpSpeed:
                // Payload 0 to 3 in Speed, Brake, Fuel, Acc order, the same order
                // UpdateTextCarInfo shows.
                OnSendMessage(ViewEvent.Upgrade, 0);
                break;
            case btnUpBrake:
                OnSendMessage(ViewEvent.Upgrade, 1);
                break;
            case btnUpFuel:
                OnSendMessage(ViewEvent.Upgrade, 2);
                break;
            case btnUpAcc:
                OnSendMessage(ViewEvent.Upgrade, 3);
                break;
            case btnBonus:
                OnSendMessage(ViewEvent.Bonus);
                break;
            case btnShowSign:
                OnSendMessage(ViewEvent.ShowSign);
                break;
            case btnCloseSign:
                SetImageState(imgSign, false);
                break;
            case btnRate:
                OnSendMessage(ViewEvent.Rate);
                break;
            case btnShare:
                OnSendMessage(ViewEvent.Share);
                break;
            case btnRank:
                OnSendMessage(ViewEvent.Rank);
                break;
            case btnLevel:
                OnSendMessage(ViewEvent.Achievement);
                break;
            case btnSet:
                OnSendMessage(ViewEvent.Set);
                break;
            case btnGame1:
                OnSendMessage(ViewEvent.Game1);
                break;
            case btnGame2:
                OnSendMessage(ViewEvent.Game2);
                break;
            case btnGame3:
                OnSendMessage(ViewEvent.Game3);
                break;
            default:
                // btnColorRest has its own case above, so only numbered names reach these prefix
                // checks: btnColor2 sends colors[2], btnSign4 sends day 4.
                if (btn.name.StartsWith(btnColor))
                {
                    OnSendMessage(ViewEvent.ChangeColor, colors[int.Parse(btn.name.Substring(btnColor.Length))]);
                }
                else if (btn.name.StartsWith(btnSign))
                {
                    OnSendMessage(ViewEvent.Sign, int.Parse(btn.name.Substring(btnSign.Length)));
                }
                break;
        }
        // Every button counts as handled, including names no case knows.
        return true;
    }

    /// <summary>
    /// Shows the model of truck id and hides the others.
    /// </summary>
    public void ShowCar(int id)
    {
        for (int i = 0; i < cars.Length; i++)
        {
            // Only index id stays active; an id outside the array hides every model before
            // throwing at the lookup below.
            cars[i].SetActive(i == id);
        }
        CurrCarObj = cars[id];
    }

    /// <summary>
    /// Shows the model of truck id sliding in from the right for the next truck, from the left for
    /// the previous one.
    /// </summary>
    public GameObject ShowCar(int id, bool next)
    {
        ShowCar(id);
        // Stops a slide still running, so only the shown model is moved and the old one stays
        // where it was.
        if (slide != null)
        {
            StopCoroutine(slide);
        }
        // Next starts the model at x = 5, previous at x = -5, both ending at 0.
        slide = StartCoroutine(SlideCar(CurrCarObj.transform, next ? 5 : -5));
        return CurrCarObj;
    }

    private IEnumerator SlideCar(Transform car, float fromX)
    {
        for (float t = 0; t < 0.3f; t += Time.deltaTime)
        {
            // Eases over 0.3 s of Time.deltaTime: from 5, t = 0.15 puts the model at 2.5.
            car.localPosition = new Vector3(Mathf.Lerp(fromX, 0, t / 0.3f), 0, 0);
            yield return null;
        }
        // The loop stops before t reaches 0.3, so this snaps the model exactly to the origin.
        car.localPosition = Vector3.zero;
    }

    public void UpdateInfo(Car car)
    {
        // CoinsOrDia true prices in coins, false in tickets: price 3000 gives "3000 Coins".
        TextDict["txtPrice"].text = car.price + (car.CoinsOrDia ? " Coins" : " Tickets");
        TextDict["txtCarLevel"].text = car.carLevel.ToString();
        Lock = car.Locked;
        UpdateTextCarInfo(car);
    }

    /// <summary>
    /// Shows each stat's level of 4 and the cost of its next upgrade.
    /// </summary>
    public void UpdateTextCarInfo(Car car)
    {
        UpdateStat("Speed", car.SpeedLevel, GameData.upMaxSpeed[car.id]);
        UpdateStat("Brake", car.BrakeLevel, GameData.upBrake[car.id]);
        UpdateStat("Fuel", car.FuelLevel, GameData.upFuel[car.id]);
        UpdateStat("Acc", car.AccLevel, GameData.upAcc[car.id]);
    }

    private void UpdateStat(string stat, int level, int[] costs)
    {
        TextDict["txt" + stat + "Level"].text = level + "/4";
        // Levels 0 to 3 show the cost of the next step from the table, so level 2 shows "2/4" and
        // costs[2]; level 4 shows MAX.
        TextDict["txt" + stat + "Cost"].text = level < 4 ? costs[level].ToString() : "MAX";
    }

    /// <summary>
    /// A locked truck shows the lock and the buy button.
    /// </summary>
    public bool Lock
    {
        set
        {
            // The lock image and the buy button change together.
            SetImageState(imgLock, value);
            SetButtonActive(btnBuyCar, value);
        }
    }

    public void UpdatePlayerCoin(int coins)
    {
        TextDict["txtPlayerCoins"].text = coins.ToString();
    }

    public void UpdatePlayerTickets(int tickets)
    {
        TextDict["txtPlayerTickets"].text = tickets.ToString();
    }

    public void UpdatePlayerStars(int stars)
    {
        TextDict["txtPlayerStars"].text = stars.ToString();
    }

    public void OnBtnShowColor()
    {
        SetImageState(imgColor, true);
    }

    /// <summary>
    /// Opens the sign-in panel: the days before signDay % 7 show as claimed, and that day can be
    /// claimed only while canSign.
    /// </summary>
    public void ShowSign(int signDay, bool canSign, DateTime lastClaim)
    {
        SetImageState(imgSign, true);
        lastSign = lastClaim;
        for (int i = 0; i < 7; i++)
        {
            // The day is signDay % 7: signDay 9 marks days 0 and 1 as claimed and leaves only
            // button 2 pressable, or none when canSign is false.
            SetImageState(imgSigned + i, i < signDay % 7);
            SetButtonInteractable(btnSign + i, canSign && i == signDay % 7);
        }
        // Shown once right away; StartUpdateSignTime keeps it ticking.
        ShowSignTime();
    }

    /// <summary>
    /// Shows the time left until the next claim, once a second while the sign-in panel is open.
    /// </summary>
    public void StartUpdateSignTime()
    {
        // Started and stopped by name, so a repeat call restarts rather than running two
        // countdowns.
        StopCoroutine("UpdateSignTime");
        StartCoroutine("UpdateSignTime");
    }

    private IEnumerator UpdateSignTime()
    {
        // Ends by itself once the sign panel is hidden, as btnCloseSign does.
        while (ImgDict[imgSign].gameObject.activeInHierarchy)
        {
            ShowSignTime();
            yield return new WaitForSeconds(1);
        }
    }

    private void ShowSignTime()
    {
        // A claim unlocks a day after the last one: last claim at 20:00 and now 15:30 the next day
        // gives 04:30:00; past that it shows zeros.
        TimeSpan left = lastSign.AddDays(1) - DateTime.Now;
        TextDict[txtSignTime].text = left > TimeSpan.Zero ? left.ToString(@"hh\:mm\:ss") : "00:00:00";
    }
}
