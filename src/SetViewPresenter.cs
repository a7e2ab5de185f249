/*
 * Handles the settings panel. Toggling sound or blur updates both SetManager and the view, while
 * camera, control and volume choices are only written to SetManager. ShowSeting fills every
 * control from the stored settings when the window opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(!SetManager.Instance.SoundMute);
                // PlayBGM is called right after the toggle, so the music follows the new mute
                // state.
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.Blur:
                SetManager.Instance.Blur = !SetManager.Instance.Blur;
                ViewComponent.UpdateBulr(SetManager.Instance.Blur);
                break;
            case ViewEvent.CameraChange:
                SetManager.Instance.CameraType = (int) o;
                // Stored only; the pause presenter reads it with SetCamera at race start and with
                // SetController when its panel opens.
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int) o;
                break;
            case ViewEvent.MusicVolueChange:
                SetManager.Instance.MusicVolume = (float)o;
                break;
            case ViewEvent.SoundVolueChange:

                SetManager.Instance.SoundVolume = (float) o;

                break;
        }
    }

    public void ShowSeting()
    {
        ViewComponent.ShowSetWindow();
        ViewComponent.UpdateSound(!SetManager.Instance.SoundMute);
        ViewComponent.UpdateBulr(SetManager.Instance.Blur);
        ViewComponent.dropCamera.value = SetManager.Instance.CameraType;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
        ViewComponent.musicSlider.value = SetManager.Instance.MusicVolume;
        ViewComponent.soundSlider.value = SetManager.Instance.SoundVolume;
    }
}
