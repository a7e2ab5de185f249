// Stand-in for the vehicle-camera package: its camera's mode, and the player's car controller with
// the engine sound the pause menu switches and a nitro switch. No camera work and no car physics.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode
    {
        TPS,
        FPS,
        WHEEL
    }

    public static RCC_Camera Instance;
    public CameraMode cameraMode;

    private void Awake()
    {
        Instance = this;
    }
}

public class RCC_CarController : MonoBehaviour
{
    public AudioSource engineSoundOn;
    public bool useNitro;
}
