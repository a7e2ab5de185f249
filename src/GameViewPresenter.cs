/*
 * Turns in-game button events into race input: left, right and brake pass their pressed state to
 * InputSystem.inputSystem, pause switches to the pause panel, and the full and camera buttons act
 * only when their payload is true.
 */
using UnityEngine;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter,GameView>
{
	protected override void Execute(ViewEvent ve, object o)
	{
		switch(ve){
		case ViewEvent.Left:
			UseLeftController((bool)o);
			break;
		case ViewEvent.Right:
			UseRightController((bool)o);
			break;
		case ViewEvent.Brake:
			SetBrakeState((bool)o);
			break;
		case ViewEvent.Pause:
			HidePanel();
			ViewPresenterMono<PauseViewPresenter,PauseView>.Instance.ShowPanel();
			SoundManager.Instance.PlayAudio ("click");
				break;
		case ViewEvent.Full:
			UseFull((bool)o);
			break;
			case ViewEvent.CameraChange:
				if((bool)o){
					GameMgr.Instance.SetCamera();
					SoundManager.Instance.PlayAudio ("click");		
				}
			break;
		}
	}

	void UseFull(bool flag)
	{
		if(flag){
			GameMgr.Instance.UseFull();
		}
	}

	void UseRightController(bool flag)
	{
		InputSystem.inputSystem.right = flag;
	}

	void UseLeftController(bool flag)
	{
		InputSystem.inputSystem.left = flag;
	}

	public void SetBrakeState(bool flag)
	{
		InputSystem.inputSystem.Brake(flag);
	}
	public override void ShowPanel ()
	{
		base.ShowPanel ();
		// Marks the game as playing and resets Time.timeScale to 1, so game time runs at normal
		// speed whenever this panel opens.
		GameMgr.Instance.GameState = GameState.PLAY;
		Time.timeScale = 1;
	}
}
