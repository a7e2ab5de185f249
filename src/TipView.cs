/*
 * Shows a tip message: Awake caches the panel's RectTransform in ui and attaches TipViewPresenter,
 * and UpdateTipMess writes the txtMessage label.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipView : ViewMono
{
    public const string txtMessage = "txtMessage";

    [HideInInspector]
    public RectTransform ui;

    protected override void Awake()
    {
        base.Awake();
        ui = ViewObject.GetComponent<RectTransform>();
        gameObject.AddComponent<TipViewPresenter>();
    }

    public void UpdateTipMess(string message)
    {
        TextDict[txtMessage].text = message;
    }
}
