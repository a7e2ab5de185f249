/*
 * Shows the end-of-race results. Show opens the panel, fills in rank, race time, per-bonus times
 * and coins, and lights up earned stars. HandButton turns the result-screen buttons into
 * ViewEvents. The rate image is closed locally without sending anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverView : ViewMono {
    private string txtRank = "txtRank";
    private string txtTime = "txtTime";
    private string txtFlyTime = "txtFlyTime";
    private string txtFlyCoins = "txtFlyCoins";
    private string txtNitroTime = "txtNitroTime";
    private string txtNitroCoins = "txtNitroCoins";
    private string txtSafeTime = "txtSafeTime";
    private string txtSafeCoins = "txtSafeCoins";
    private string txtCoins = "txtCoins";
    [HideInInspector]
    public Image imgRate;

    /// <summary>
    /// Star images that Show lights in order. There must be at least as many as the highest star
    /// count passed in.
    /// </summary>
    public Image[] stars;
    protected override void Awake() {
        base.Awake();
        imgRate = ImgDict["imgRate"];
        gameObject.AddComponent<OverViewPresenter>();
    }

    /// <summary>
    /// This override does not consult base.HandButton. Unlisted names are ignored, and true is
    /// returned regardless.
    /// </summary>
    protected override bool HandButton(GameObject btn) {
        switch (btn.name) {
            case "btnRank":
                OnSendMessage.Invoke(ViewEvent.Rank, null);
                break;
            case "btnLevel":
                OnSendMessage.Invoke(ViewEvent.Achievement, null);
                break;
            case "btnRate":
                OnSendMessage.Invoke(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage.Invoke(ViewEvent.Share, null);
                break;
            case "btnRestart":
                OnSendMessage.Invoke(ViewEvent.Restart, null);
                break;
            case "btnNext":
                OnSendMessage.Invoke(ViewEvent.Next, null);
                break;
            case "btnGame1":
                OnSendMessage.Invoke(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage.Invoke(ViewEvent.Game2, null);
                break;
            case "btnClose":
                imgRate.gameObject.SetActive(false);
                break;
            case "btnRate2":
                OnSendMessage.Invoke(ViewEvent.Rate, null);
                break;
        }
        return true;
    }

    public void Show(OverArgs oa)
    {
        ShowPanel();
        string ss = ":";
        string tt = "00";
        // Only the first oa.star images are set to white; the rest keep whatever color they
        // already have. For example, 2 stars touches stars[0] and stars[1].
        for (int i = 0; i < oa.star;i++ )
        {
            stars[i].color = Color.white;
        }
        TextDict[txtRank].text = oa.rank.ToString();
        // Times use two-digit padding: minute 1, second 5 and millisecond 7 give 01:05:07.
        TextDict[txtTime].text = oa.minute.ToString(tt) + ss + oa.second.ToString(tt) + ss + oa.millisecond.ToString(tt);
        TextDict[txtFlyTime].text = oa.flyTime.ToString(tt);
        TextDict[txtFlyCoins].text = oa.flyCoins.ToString();
        TextDict[txtNitroTime].text = oa.NosTime.ToString(tt);
        TextDict[txtNitroCoins].text = oa.NosCoins.ToString();
        TextDict[txtSafeTime].text = oa.safeTime.ToString(tt);
        TextDict[txtSafeCoins].text = oa.safeCoins.ToString();
        TextDict[txtCoins].text = oa.allCoins.ToString();
    }
}
