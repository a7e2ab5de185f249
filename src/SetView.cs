/*
 * Drives a settings panel. Awake rewires the camera and control dropdowns and the two volume
 * sliders, then attaches SetViewPresenter. Dropdown picks and the sound and blur buttons go out
 * through OnSendMessage. Slider moves set the SoundManager volumes directly, and the final slider
 * values are sent only when the close button runs CloseApply. The Update methods let other code
 * write the sound and blur labels and toggle their icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetView : ViewMono
{
    public const string btnSound = "btnSound";
    public const string btnBlur = "btnBlur";
    public const string btnClose = "btnClose";

    /// <summary>
    /// Unlike the constants above, these key names are serialized fields, so the TextDict and
    /// ImgDict lookups that use them depend on values set on the component.
    /// </summary>
    public string txtSound;
    public string txtMirrors;
    public string imgSet;

    public string txtBlur;
    #region //Dropdown and Slider
    public Dropdown dropCamera;
    public Dropdown dropControl;

    public Slider musicSlider;
    public Slider soundSlider;
    #endregion

    protected override void Awake()
    {
        base.Awake();


        // Assigning a new event replaces the dropdown's old one, so any listeners configured on
        // the old event are dropped and only this listener runs.
        Dropdown.DropdownEvent del1 = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = del1;
        del1.AddListener(DropCameraChange);

        Dropdown.DropdownEvent del2 = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = del2;
        del2.AddListener(DropControlChange);

        Slider.SliderEvent del3 = new Slider.SliderEvent();
        del3.AddListener(MusicSliderValueChange);
        musicSlider.onValueChanged = del3;

        Slider.SliderEvent del4 = new Slider.SliderEvent();
        del4.AddListener(SoundSliderValueChange);
        soundSlider.onValueChanged = del4;

        gameObject.AddComponent<SetViewPresenter>();
    }


    protected override bool HandButton(GameObject btn)
    {
        // If OnSendMessage is still unassigned, the base reports the click as handled, so none of
        // the cases below run, not even closing.
        if (base.HandButton(btn))
        {
            return true;
        }

        switch (btn.name)
        {
            case btnSound:
                OnSendMessage(ViewEvent.Sound);
                break;

            case btnBlur:
                OnSendMessage(ViewEvent.Blur);
                break;

            case btnClose:
                ViewObject.SetActive(false);
                CloseApply();
                break;
        }
        return true;
    }
    #region OnValueChanged
    public void DropControlChange(int i)
    {
        OnSendMessage(ViewEvent.ControlChange, i);
    }

    public void DropCameraChange(int i)
    {
        OnSendMessage(ViewEvent.CameraChange, i);
    }

    public void CloseApply()
    {
        OnSendMessage(ViewEvent.MusicVolueChange, musicSlider.value);
        OnSendMessage(ViewEvent.SoundVolueChange, soundSlider.value);
    }
    #endregion

    #region UpdateUI
    public void UpdateSound(string str)
    {
        TextDict[txtSound].text = str;
    }

    public void UpdateSound(bool b)
    {
        ImgDict["imgSound"].gameObject.SetActive(b);
    }

    public void UpdateBulr(string str)
    {
        TextDict[txtBlur].text = str;
    }

    public void UpdateBulr(bool b)
    {
        ImgDict["imgBlur"].gameObject.SetActive(b);
    }

    public void ShowSetWindow()
    {
        ViewObject.SetActive(true);
        ImgDict[imgSet].gameObject.SetActive(true);
    }
    #endregion
    private void MusicSliderValueChange(float f)
    {
        SoundManager.Instance.musicAudioCSource.volume = f;
    }

    private void SoundSliderValueChange(float f)
    {
        SoundManager.Instance.btnAudioSource.volume = f;
    }

}
