/*
 * Each property reads or writes the PreviewLabs PlayerPrefs store on every access and caches
 * nothing, so a change is seen at once by every caller; the default applies until the key is first
 * set.
 */
using PreviewLabs;

/// <summary>
/// The player's settings, kept in PlayerPrefs. CameraType 0 TPS, 1 FPS, 2 wheel; ControlType 0
/// tilt, 1 buttons, 2 wheel. RateNum counts the rate prompts shown.
/// </summary>
public class SetManager
{
    private static SetManager instance;

    /// <summary>
    /// Created on first use; no scene object is needed, so it can be read from any Awake.
    /// </summary>
    public static SetManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SetManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// SoundManager checks this each time it plays, so setting it only affects music when PlayBGM
    /// is called again.
    /// </summary>
    public bool SoundMute { get { return PlayerPrefs.GetBool("SoundMute", false); } set { PlayerPrefs.SetBool("SoundMute", value); } }

    public bool Blur { get { return PlayerPrefs.GetBool("Blur", true); } set { PlayerPrefs.SetBool("Blur", value); } }

    /// <summary>
    /// GameMgr.SetCamera steps it through 0, 1, 2 and wraps with % 3, so 2 becomes 0.
    /// </summary>
    public int CameraType { get { return PlayerPrefs.GetInt("CameraType", 0); } set { PlayerPrefs.SetInt("CameraType", value); } }

    /// <summary>
    /// InputSystem copies this only in its Awake; a later change reaches an existing InputSystem
    /// only through SwitchController.
    /// </summary>
    public int ControlType { get { return PlayerPrefs.GetInt("ControlType", 1); } set { PlayerPrefs.SetInt("ControlType", value); } }

    public float MusicVolume { get { return PlayerPrefs.GetFloat("MusicVolume", 1); } set { PlayerPrefs.SetFloat("MusicVolume", value); } }

    public float SoundVolume { get { return PlayerPrefs.GetFloat("SoundVolume", 1); } set { PlayerPrefs.SetFloat("SoundVolume", value); } }

    public int RateNum { get { return PlayerPrefs.GetInt("RateNum", 0); } set { PlayerPrefs.SetInt("RateNum", value); } }
}
