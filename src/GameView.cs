/*
 * Turns the race screen's touch buttons into held-input messages. Each button gets a pointer
 * listener that reports a press as true and a release as false, and the button's name picks the
 * ViewEvent. The four Full and four Brake variants each collapse to one event, so any of them
 * drives the same control.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewMono {
	public const string btnSteerLeft = "btnSteerLeft";
	public const string btnSteerRight = "btnSteerRight";
	public const string btnFullG = "btnFullG";
	public const string btnFullA1 = "btnFullA1";
	public const string btnFullA2 = "btnFullA2";
	public const string btnFullW = "btnFullW";
	public const string btnBrakeW = "btnBrakeW";
	public const string btnBrakeG = "btnBrakeG";
	public const string btnBrakeA1 = "btnBrakeA1";
	public const string btnBrakeA2 = "btnBrakeA2";
	public const string btnCamera = "btnCamera";
	protected override void Awake() {
		base.Awake();
		gameObject.AddComponent<GameViewPresenter>();
	}

	protected override void InitPanel() {
		base.InitPanel();
		// This runs after the base setup, so ButtonDict is already filled. The listeners report
		// both down and up edges, which steering and throttle need in order to be held.
		foreach (Button b in ButtonDict.Values) {
			EventTriggerListener v = b.gameObject.AddComponent<EventTriggerListener>();
			v.onDown = OnDown;
			v.onUp = OnUp;
		}
	}

	void SendButtonEvent(GameObject go,bool b)
	{
		// Names not listed here send nothing, so a new button needs both a constant and a case.
		switch (go.name)
		{
				case btnSteerLeft:
						OnSendMessage.Invoke(ViewEvent.Left, b);
				break;
				case btnSteerRight:
						OnSendMessage.Invoke(ViewEvent.Right, b);
				break;
				case btnFullG:
						OnSendMessage.Invoke(ViewEvent.Full, b);
				break;
				case btnFullA1:
						OnSendMessage.Invoke(ViewEvent.Full, b);
				break;
				case btnFullA2:
						OnSendMessage.Invoke(ViewEvent.Full, b);
				break;
				case btnFullW:
						OnSendMessage.Invoke(ViewEvent.Full, b);
				break;
				case btnBrakeW:
						OnSendMessage.Invoke(ViewEvent.Brake, b);
				break;
				case btnBrakeG:
						OnSendMessage.Invoke(ViewEvent.Brake, b);
				break;
				case btnBrakeA1:
						OnSendMessage.Invoke(ViewEvent.Brake, b);
				break;
				case btnBrakeA2:
						OnSendMessage.Invoke(ViewEvent.Brake, b);
				break;
				case btnCamera:
						OnSendMessage.Invoke(ViewEvent.CameraChange, b);
				break;
		}
	}
	
	void OnUp (GameObject go)
	{
		SendButtonEvent(go, false);
	}
	
	void OnDown (GameObject go)
	{
		SendButtonEvent(go, true);
	}

	protected override bool HandButton (GameObject btn)
	{
		if (base.HandButton(btn)) {
			return true;
		}

		// Only the pause button is handled here, once the base handler has declined. The method
		// returns true either way.
		switch (btn.name) {
			case "btnPause":
					OnSendMessage.Invoke(ViewEvent.Pause, null);
					break;

		}
		return true;
	}
}
