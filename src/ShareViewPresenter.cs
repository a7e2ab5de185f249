/*
 * Shows the share panel with its yes/no part hidden and routes its two game buttons. Game1 opens
 * link3 and Game2 opens link2.
 */
using System;
using UnityEngine;

public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    private ShareView shareView;

    protected override void InitPanel()
    {
        base.InitPanel();
		shareView = ViewComponent;
    }
	 public void ShowPanelAndMore()
    {
        ShowPanel();
		shareView.HideYesNo();
    }
	protected override void Execute(ViewEvent ve, object o)
    {
		
	   switch (ve)
        {
			case ViewEvent.Game1:
			                 GameManager.OpenDownload(ADInfo.link3);
			                 break;
            case ViewEvent.Game2:
                 GameManager.OpenDownload(ADInfo.link2);
                 break;
            default:
                // Any other event throws here, before the click sound plays.
                throw new ArgumentOutOfRangeException();
        }
		SoundManager.Instance.PlayAudio("click");
    }
}
