/*
 * Turns result-screen button events into actions: Next opens the Garage scene, Restart reloads the
 * active scene, and the other cases open leaderboards, achievements, download links, rating or
 * sharing through GameManager. Show displays the results and may also reveal the rate image.
 */
using UnityEngine.SceneManagement;


/// <summary>
/// 表示结果view的指挥
/// </summary>
public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Next:
                SceneManager.LoadScene("Garage");
                break;
            case ViewEvent.Restart:
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.Star, Leaderboards.CLASSIC);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.Star);
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload(ADInfo.link1);
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload(ADInfo.link2);
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
        }
    }


    public void Show(OverArgs oa)
    {
        ViewComponent.Show(oa);
		// RateNum counts how often the rate image was revealed. At 0 or 1 the image is shown and
		// the count goes up, so from the third Show on this step is skipped.
		if(SetManager.Instance.RateNum<2)
		{
			ViewComponent.imgRate.gameObject.SetActive(true);
			SetManager.Instance.RateNum ++;
		}
    }

}
