using UnityEngine;

/// <summary>
/// The game's state in the scene: which screen it is on, whether the menu was left once, and in a
/// race the player's car.
/// </summary>
public class GameMgr : MonoBehaviour
{
    public static GameMgr Instance;
    public static AdGetType adGetType;
    public GameState GameState;
    public bool menuBack;
    public bool isShowSign;
    public RCC_CarController playerCarControll;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// True lets time run, false stops it.
    /// </summary>
    public void GamePause(bool play)
    {
        Time.timeScale = play ? 1 : 0;
    }

    /// <summary>
    /// Moves the camera to the next mode and stores it.
    /// </summary>
    public void SetCamera()
    {
        SetManager.Instance.CameraType = (SetManager.Instance.CameraType + 1) % 3;
        PauseViewPresenter.Instance.SetCamera();
    }

    public void UseFull()
    {
        playerCarControll.useNitro = true;
    }
}
