/*
 * Handles the pause menu and its settings page. Buttons and the two dropdowns send ViewEvents to
 * the presenter attached in Awake. The Update and Show methods let the caller set labels, toggles
 * and slider values. The settings page and the pause page swap visibility, and volume values are
 * sent only when the settings page is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseView : ViewMono {
    public GameObject Load;
    public Dropdown dropCamera;
    public Dropdown dropControl;
    public Slider musicSlider;
    public Slider soundSlider;
    protected override void Awake() {
        base.Awake();
        // A new DropdownEvent replaces the existing one, so listeners set on the old event in the
        // Inspector no longer fire. Only the handler added here runs.
        Dropdown.DropdownEvent de0 = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = de0;
        de0.AddListener(DropCameraChange);
        Dropdown.DropdownEvent de1 = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = de1;
        de1.AddListener(DropControlChange);
        gameObject.AddComponent<PauseViewPresenter>();
    }
    protected override bool HandButton(GameObject btn) {
        if (base.HandButton(btn)) {
            return true;
        }
        switch (btn.name) {
            case "btnResume":
                OnSendMessage.Invoke(ViewEvent.Resume, null);
                break;
            case "btnMenu":
                // Menu and restart both send LoadScene; the payload true means menu and false
                // means restart.
                OnSendMessage.Invoke(ViewEvent.LoadScene, true);
                break;
            case "btnShowSet":
                OnSendMessage.Invoke(ViewEvent.Set, null);
                break;
            case "btnRestart":
                OnSendMessage.Invoke(ViewEvent.LoadScene, false);
                break;
            case "btnSound":
                OnSendMessage.Invoke(ViewEvent.Sound, null);
                break;
            case "btnCloseSet":
                BtnCloseSet();
                break;
            case "btnGame1":
                OnSendMessage.Invoke(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage.Invoke(ViewEvent.Game2, null);
                break;
            case "btnLevel":
                OnSendMessage.Invoke(ViewEvent.Achievement, null);
                break;
            case "btnRank":
                OnSendMessage.Invoke(ViewEvent.Rank, null);
                break;
            case "btnBlur":
                OnSendMessage.Invoke(ViewEvent.Blur, null);
                break;
        }
        return true;
    }

    public void DropControlChange(int i) {
        OnSendMessage.Invoke(ViewEvent.ControlChange, i);
    }

    public void DropCameraChange(int i) {
        OnSendMessage.Invoke(ViewEvent.CameraChange, i);
    }

    /// <summary>
    /// The string overload updates a label, and the bool overload toggles an indicator image.
    /// </summary>
    public void UpdateSound(string str) {
        TextDict["txtSound"].text = str;
    }

    public void UpdateSound(bool b) {
        ImgDict["imgSound"].gameObject.SetActive(b);
    }
    public void UpdateBulr(string str) {
        TextDict["txtBlur"].text = str;
    }

    public void UpdateBulr(bool b) {
        ImgDict["imgBlur"].gameObject.SetActive(b);
    }

    public void ShowRestart() {
        ImgDict["imgRestart"].gameObject.SetActive(true);
    }

    public void ShowSet(float mv, float sv) {
        ImgDict["imgSet"].gameObject.SetActive(true);
        ImgDict["imgPause"].gameObject.SetActive(false);
        // Assigning value may raise the sliders' own change events, but this class registers no
        // listeners on them.
        musicSlider.value = mv;
        soundSlider.value = sv;

    }

    public void BtnCloseSet() {
        ImgDict["imgSet"].gameObject.SetActive(false);
        ImgDict["imgPause"].gameObject.SetActive(true);
        // Moving a slider sends nothing. Both volumes go out together here, so closing the page is
        // what applies them.
        OnSendMessage.Invoke(ViewEvent.MusicVolueChange, musicSlider.value);
        OnSendMessage.Invoke(ViewEvent.SoundVolueChange, soundSlider.value);
    }




}
