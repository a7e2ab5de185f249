using UnityEngine;

/// <summary>
/// The bridge to the platform: store pages, sharing, leaderboards and achievements, and ads.
/// </summary>
public static class GameManager
{
    public const int FreeCoins = 1000;
    public const int FreeTickets = 1;

    /// <summary>
    /// Plays a rewarded video; once it is watched the reward goes to coins or tickets as
    /// GameMgr.adGetType says, and the balances on screen follow.
    /// </summary>
    public static void GetFreeCoint()
    {
        Ads.ads.showRewardedVideo(() =>
        {
            if (GameMgr.adGetType == AdGetType.Coins)
            {
                PlayerManager.Instance.AddCoins(FreeCoins);
            }
            else
            {
                PlayerManager.Instance.AddTickets(FreeTickets);
            }
            CarsViewPresenter.Instance.UpdateCoin();
            CarsViewPresenter.Instance.UpdateTickets();
        });
    }

    public static void OpenDownload(string id)
    {
        Application.OpenURL("market://details?id=" + id);
    }

    public static void RateGame()
    {
        OpenDownload(Application.identifier);
    }

    public static void ShareOther()
    {
        ShareSheet.Share("market://details?id=" + Application.identifier);
    }

    public static void ShowLeaderboardsRequested(int score, int board)
    {
        Social.ReportScore(score, board.ToString(), null);
        Social.ShowLeaderboardUI();
    }

    public static void ShowAchievementsRequested(int stars)
    {
        Social.ReportProgress("stars", stars, null);
        Social.ShowAchievementsUI();
    }

    public static void GameStart()
    {
        Ads.ads.showAdMobInterstitialOnly();
    }

    public static void LoadGame()
    {
        Ads.ads.showAdMobInterstitialOnly();
    }

    public static void GamePause()
    {
        Ads.ads.showAdMobInterstitialOnly();
    }

    public static void ExitGame()
    {
        Ads.ads.showAdMobInterstitialOnly();
    }

    public static void ExitMenu()
    {
        Ads.ads.showAdMobInterstitialOnly();
    }
}
