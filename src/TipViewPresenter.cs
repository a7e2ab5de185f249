/// <summary>
/// 显示提示文本
/// </summary>
public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    /// <summary>
    /// Hiding first lets each message replay the tip animation before the panel is shown again.
    /// </summary>
    public void UpdateTipMessage(string message)
    {
        HidePanel();
        UIAnimation.Instance.TipViewAni(ViewComponent.ui);
        ViewComponent.UpdateTipMess(message);
        ShowPanel();
    }
}
