/*
 * Base class for the panel views. Awake scans ViewObject's children, including inactive ones, and
 * indexes buttons, labels and images by GameObject name, then calls the InitPanel hook. Every
 * registered button forwards its clicks to HandButton, which subclasses override after checking
 * the base result, and the views report user actions through OnSendMessage. The helper methods
 * look controls up by name and quietly skip unknown keys.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ViewMono : MonoBehaviour
{
    public const string BTN = "btn";
    public const string IMG = "img";
    public const string TXT = "txt";

    [SerializeField]
    public GameObject ViewObject;
    protected Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();

    protected Dictionary<string, Text> TextDict = new Dictionary<string, Text>();

    protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();

    /// <summary>
    /// The optional payload carries event data, such as a shop slot number or a slider value.
    /// </summary>
    public delegate void ViewDelegate(ViewEvent ve, object o = null);

    public ViewDelegate OnSendMessage;

    protected virtual void Awake()
    {
        InitButton();
        InitText();
        InitImg();
        InitPanel();
    }

    protected virtual void InitPanel()
    {

    }

    protected virtual void InitButton()
    {
        Button[] buttons = ViewObject.transform.GetComponentsInChildren<Button>(true);
        foreach (Button b in buttons)
        {
            if (b.name.StartsWith(BTN))
            {
                // A duplicate name is logged, but the Add below then throws ArgumentException,
                // which ends Awake before the remaining init steps run.
                if (ButtonDict.ContainsKey(b.name))
                {
                    Debug.LogError(b.name);
                }

                // Each foreach iteration has its own b, so every listener passes its own button.
                b.onClick.AddListener(() =>
                {
                    HandButton(b.gameObject);
                });
                ButtonDict.Add(b.name, b);
            }
        }
    }

    protected virtual Button GetButton(string key)
    {
        if (ButtonDict.ContainsKey(key))
        {
            return ButtonDict[key];
        }
        return null;
    }

    protected virtual void InitText()
    {
        Text[] texts = ViewObject.transform.GetComponentsInChildren<Text>(true);
        foreach (Text t in texts)
        {
            if (t.name.StartsWith(TXT))
            {
                if (TextDict.ContainsKey(t.name))
                {
                    Debug.LogError(" TextDict has key:" + t.name);
                }
                TextDict.Add(t.name, t);
            }
        }
    }

    protected virtual void InitImg()
    {
        Image[] imgs = ViewObject.transform.GetComponentsInChildren<Image>(true);
        foreach (Image i in imgs)
        {
            // Only names starting with img count, so the Image behind a button named btnBack is
            // not added to ImgDict.
            if (i.name.StartsWith(IMG))
            {
                if (ImgDict.ContainsKey(i.name))
                {
                    Debug.LogError(" ImgDict has key");
                }
                ImgDict.Add(i.name, i);
            }
        }
    }

    protected virtual bool HandButton(GameObject btn)
    {
        // Returning true tells overriding views the click is handled and they should stop;
        // returning false lets them process it.
        if (OnSendMessage == null)
        {
            return true;
        }
        return false;
    }

    protected virtual void SetButtonInteractable(string key, bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].interactable = flag;
        }
    }

    protected virtual void SetButtonActive(string key, bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].gameObject.SetActive(flag);
        }
    }

    protected virtual void SetImageState(string key, bool flag)
    {
        if (ImgDict.ContainsKey(key))
        {
            ImgDict[key].gameObject.SetActive(flag);
        }
    }

    public virtual void ShowPanel()
    {
        // activeSelf reflects only this object's own flag, so a panel with an inactive parent
        // still counts as shown.
        if (ViewObject.activeSelf == false)
        {
            ViewObject.SetActive(true);
        }
    }

    public virtual void HidePanel()
    {
        if (ViewObject.activeSelf == true)
        {
            ViewObject.SetActive(false);
        }
    }
}
