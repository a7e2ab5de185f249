/*
 * Drives the in-race pause panel. ShowPanel pauses the game, applies the stored controller,
 * refreshes the sound and blur toggles and disables the audio sources that are active. HidePanel
 * re-enables those same sources and restores the music. Execute writes setting changes to
 * SetManager, applies camera and controller choices at once, and leaves either for the Garage or
 * by reloading the race. The audios field carries the disabled sources from ShowPanel to
 * HidePanel, so HidePanel has to follow a ShowPanel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    /// <summary>
    /// Holds the sources that ShowPanel disabled until HidePanel or LoadScene clears it.
    /// </summary>
    private AudioSource[] audios;

    // The race starts with the stored camera mode.
    private void Start()
    {
        SetCamera();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.LoadScene:
                // Time.timeScale carries over into the next loaded scene, so normal speed is
                // restored before leaving.
                Time.timeScale = 1;
                // Every AudioSource found is enabled, including ones ShowPanel never disabled; the
                // engine sound is then switched off on its own.
                audios = FindObjectsOfType<AudioSource>();
                for (int i = 0; i < audios.Length; i++)
                {
                    audios[i].enabled = true;
                }

                audios = null;
                GameMgr.Instance.playerCarControll.engineSoundOn.enabled = false;
                // The payload must be a bool: true goes to the Garage, false reloads the race.
                LoadScene((bool) o);
                break;
            case ViewEvent.Resume:
                ResumeGame();
                break;
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(!SetManager.Instance.SoundMute);
                break;
            case ViewEvent.Blur:
                SetManager.Instance.Blur = !SetManager.Instance.Blur;
                ViewComponent.UpdateBulr(SetManager.Instance.Blur);
                break;
            case ViewEvent.CameraChange:
                // The camera index is stored and applied at once, whereas the settings panel only
                // stores it.
                SetManager.Instance.CameraType = (int) o;
                SetCamera();
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int) o;
                SetController();

                break;
            case ViewEvent.Set:
                ViewComponent.ShowSet(SetManager.Instance.MusicVolume, SetManager.Instance.SoundVolume);
                break;
            case ViewEvent.SoundVolueChange:
                SetManager.Instance.SoundVolume = (float)o;
                break;
            case ViewEvent.MusicVolueChange:
                SetManager.Instance.MusicVolume = (float)o;
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload(ADInfo.link1);
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload(ADInfo.link2);
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.Star, Leaderboards.CLASSIC);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.Star);
                break;
        }

        // Plays for every event, including ones that match no case.
        SoundManager.Instance.PlayAudio("click");
    }

    private void LoadScene(bool b)
    {
        if (b)
        {
            GameManager.ExitMenu();
            SceneManager.LoadScene("Garage");
        }
        else
        {
            // Shows the loading overlay and an interstitial, then reloads the scene one second
            // later by calling Load by name through Invoke.
            ViewComponent.Load.SetActive(true);
            Ads.ads.showAdMobInterstitialOnly();
            Invoke("Load", 1);
            
        }
    }

    private void ResumeGame()
    {
        HidePanel();
        GameViewPresenter.Instance.ShowPanel();
        // ShowPanel makes the matching GamePause(false) call.
        GameMgr.Instance.GamePause(true);
    }

    public void SetController()
    {
        // 0 is tilt, 1 buttons and 2 wheel; any other stored value leaves the current controller
        // in place.
        switch (SetManager.Instance.ControlType)
        {
            case 0:
                SetTiltController();
                break;
            case 1:
                SetButtonController();
                break;
            case 2:
                SetWheelController();
                break;
        }
    }


    public void SetCamera()
    {
        // 0 is third person, 1 first person and 2 wheel view; any other value keeps the current
        // camera mode.
        switch (SetManager.Instance.CameraType)
        {
            case 0:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.TPS;
                break;
            case 1:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.FPS;
                break;
            case 2:
                RCC_Camera.Instance.cameraMode = RCC_Camera.CameraMode.WHEEL;
                break;
        }
    }

    private void SetBlurAndSound()
    {
        ViewComponent.UpdateSound(!SetManager.Instance.SoundMute);
        ViewComponent.UpdateBulr(SetManager.Instance.Blur);
    }


    private void SetController(int type)
    {
        InputSystem.inputSystem.SwitchController(type);

    }

    private void SetTiltController()
    {
        SetController(0);
    }

    private void SetWheelController()
    {
        SetController(2);
    }

    private void SetButtonController()
    {
        SetController(1);
    }

    public override void ShowPanel()
    {
        GameManager.GamePause();
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PAUSE;
        GameMgr.Instance.GamePause(false);
        // Re-applies the stored controller and refreshes both toggles, so the panel matches
        // SetManager each time it opens.
        SetController();
        SetBlurAndSound();

        // Only the sources that exist and sound at this moment are disabled, the ones HidePanel
        // turns back on; a stopped looping source stays as it is. LoadScene enables every source
        // it finds.
        audios = System.Array.FindAll(FindObjectsOfType<AudioSource>(), s => s.enabled && (s.isPlaying || !s.loop));
        for (int i = 0; i < audios.Length; i++)
        {
            audios[i].enabled = false;
        }
    }

    public override void HidePanel()
    {
        base.HidePanel();

        // The music volume is read again from SetManager, since the slider may have changed it
        // during the pause.
        SoundManager.Instance.BGMVolume = SetManager.Instance.MusicVolume;
        GameMgr.Instance.playerCarControll.engineSoundOn.enabled = true;

        for (int i = 0; i < audios.Length; i++)
        {
            audios[i].enabled = true;
            // Looping sources are started again with Play after being enabled; the others are only
            // enabled.
            if (audios[i].loop)
            {
                audios[i].Play();
            }
        }

        audios = null;
        // Plays the music, or stops it when the sound was muted during the pause.
        SoundManager.Instance.PlayBGM();
    }

    public void Load()
    {
        // Reloads the active scene; LoadScene calls it by name through Invoke.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
