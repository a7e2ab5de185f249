/// <summary>
/// 推广视图
/// 添加推广活动之后Overview和Set界面调用
/// </summary>
public class PopularizeViewPresenter : ViewPresenterMono<PopularizeViewPresenter, PopularizeView>
{
    /// <summary>
    /// Counts ShowPanel calls on this instance and is never reset.
    /// </summary>
    private int showCount;
    protected override void  Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game3:
                OpenDownLoad((int)o);
                break;
        }
    }


    void OpenDownLoad(int index)
    {
        // Indexes 0, 1 and 2 open link1, link2 and link3; any other index does nothing.
        switch (index)
        {
            case 0:
                GameManager.OpenDownload(ADInfo.link1);
                break;
            case 1:
                GameManager.OpenDownload(ADInfo.link2);
                break;
            case 2:
                GameManager.OpenDownload(ADInfo.link3);
                break;
        }

    }


    public override void ShowPanel()
    {
        showCount ++;

		// Calls one to three show the panel; from the fourth call on it stays hidden.
		if(showCount>3)
		{
			return;
		}else
		{
			base.ShowPanel();
		}


    }

}
