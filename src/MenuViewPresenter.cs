/*
 * Controls the main menu: on start it marks the game as at home and opens, then routes the menu
 * buttons to exit, more games, the car screen and download links.
 */
using UnityEngine;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter,MenuView>
{
    private void Start()
    {
        GameMgr.Instance.GameState = GameState.HOME;
        ShowPanel();
    }

    public override void ShowPanel()
	{
            // CarsViewPresenter.ShowPanel sets menuBack to true; until then the menu opens the car
            // panel instead of itself, so the first start lands on car selection and later calls
            // show the menu.
            if (!GameMgr.Instance.menuBack)
            {
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
            }
            else
            {
                base.ShowPanel();
            }
            // GameStart runs in both branches, after whichever panel opened.
            GameManager.GameStart();
        }

	protected override void Execute(ViewEvent ve, object o)
	{
		switch(ve){
		case ViewEvent.Exit:
			// ExitGame is called before the share panel opens.
			GameManager.ExitGame();
                ViewPresenterMono<ShareViewPresenter, ShareView>.Instance.ShowPanel();
                    SoundManager.Instance.PlayAudio ("click");
			break;

                case ViewEvent.MoreGame:
                    ViewPresenterMono<ShareViewPresenter, ShareView>.Instance.ShowPanelAndMore();
                    SoundManager.Instance.PlayAudio("click");
                    break;

                case ViewEvent.Next:
			ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.ShowPanel();
			SoundManager.Instance.PlayAudio ("menu_play");
			break;

                case ViewEvent.Game1:
                    GameManager.OpenDownload(ADInfo.link1);
                    break;

                case ViewEvent.Game2:
                    GameManager.OpenDownload(ADInfo.link2);
                    break;

                case ViewEvent.Game3:
                    GameManager.OpenDownload(ADInfo.link3);
                    break;
        }
	}
}
