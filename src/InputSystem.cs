using UnityEngine;

/// <summary>
/// The player's driving input: steering, brake, and the controller in use (0 tilt, 1 buttons,
/// 2 wheel).
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem inputSystem;
    public bool left;
    public bool right;
    public bool brake;
    public int controller;

    private void Awake()
    {
        inputSystem = this;
        controller = SetManager.Instance.ControlType;
    }

    public void Brake(bool flag)
    {
        brake = flag;
    }

    public void SwitchController(int type)
    {
        controller = type;
    }
}
