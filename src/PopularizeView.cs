/*
 * Shows a randomly chosen promoted game each time the panel opens. It reports the chosen index
 * with the Game3 event.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopularizeView : ViewMono {
    public Image TGIcon;
    public Image TGXc;
    public int index;
    public Sprite[] icons;
    public Sprite[] xcs;
    public string[] tgNane;

    protected override void Awake() {
        base.Awake();

        gameObject.AddComponent<PopularizeViewPresenter>();
    }
    protected override bool HandButton(GameObject btn) {
        switch (btn.name) {
            case "btnClose":
                HidePanel();
                break;
            case "btnGame3":
                OnSendMessage.Invoke(ViewEvent.Game3,index);
                break;
        }
        // The click sound plays for every button name, whether handled or not.
        SoundManager.Instance.PlayAudio("click");
        return true;
    }

    public override void ShowPanel() {
        base.ShowPanel();
        // Random.Range with ints excludes the upper bound, giving 0 to icons.Length - 1. xcs and
        // tgNane must be at least that long.
        index = Random.Range(0, icons.Length);
        TGIcon.sprite = icons[index];
        TGXc.sprite = xcs[index];
        TextDict["txtTgName"].text = tgNane[index];
    }
}
