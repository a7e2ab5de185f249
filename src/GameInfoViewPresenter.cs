/*
 * Forwards lap and timing data to GameInfoView and splits a limit time into three calls: time−20
 * marked 3, time−10 marked 2, time marked 1.
 */
using UnityEngine;

public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter,GameInfoView>
{
	public void Show(float min, float sec, float mills, int lap, int cars, int laps)
	{
		ViewComponent.Show(min, sec, mills, lap, cars, laps);
	}

	public void ShowLimitTime(float time)
	{
		ViewComponent.ShowLimitTime(time - 20, 3);
		ViewComponent.ShowLimitTime(time-10,2);
		ViewComponent.ShowLimitTime(time,1);
	}
}
