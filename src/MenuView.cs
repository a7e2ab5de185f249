/*
 * Runs the main menu. Button presses become ViewEvents for the presenter attached in Start. While
 * the panel is open, a coroutine pulses a text label's font size between 25 and 35.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuView : ViewMono {
    public const string btnMore = "btnMore";
    public const string btnPlay = "btnPlay";
    public const string btnExit = "btnExit";
    public const string btnRate = "btnRate";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnGetFree = "btnGetFree";
    public const string btnGame1 = "btnGame1";
    public const string txtTickets = "txtTickets";
    public Text txt;

    protected override void Awake() {
        base.Awake();
    }

    void Start() {
        gameObject.AddComponent<MenuViewPresenter>();
    }

    public override void ShowPanel() {
        base.ShowPanel();
        // TextAni steps by Time.deltaTime, which is zero while timeScale is zero, so the pulse
        // needs a normal time scale.
        Time.timeScale = 1;
        // The coroutine is started by name so that the string form of StopCoroutine in HidePanel
        // can stop it.
        StartCoroutine("TextAni");
    }

    public override void HidePanel() {
        base.HidePanel();
        StopCoroutine("TextAni");
    }
    protected override bool HandButton(GameObject btn) {
        if (base.HandButton(btn)) {
            return true;
        }
        switch (btn.name) {
            case btnPlay:
                HidePanel();
                OnSendMessage.Invoke(ViewEvent.Next, null);
                break;
            case btnMore:
                OnSendMessage.Invoke(ViewEvent.MoreGame, null);
                break;
            case btnExit:
                OnSendMessage.Invoke(ViewEvent.Exit, null);
                break;
            case btnGame1:
                OnSendMessage.Invoke(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage.Invoke(ViewEvent.Game2, null);
                break;
        }
        return true;
    }

    IEnumerator TextAni() {
        float time = 0;
        bool add = false;
        txt.fontSize = 25;
        // Direction flips only at the exact ends, 25 and 35; in between, add keeps its last value.
        // For example, time 0.25 gives Lerp 30, and the int cast drops any fraction.
        while (true) {
            if (txt.fontSize == 25) {
                add = true;
            }
            else if (txt.fontSize == 35) {
                add = false;
            }
            if (add) {
                time += Time.deltaTime;
            }
            else {
                time -= Time.deltaTime;
            }
            txt.fontSize = (int)Mathf.Lerp(25, 35, time / 0.5f);
            // Any non-null value yields for one frame, so the loop advances once per frame.
            yield return 1f;
        }
    }
}
