/*
 * Static bridge from the game to ads, store pages, sharing and leaderboards. The static
 * constructor starts ads on first use, and every menu and race hook shows an interstitial when one
 * is ready. A finished rewarded video pays through gameInterface.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's bridge to the phone's services: ads, store pages, sharing, leaderboards.
/// </summary>
public static class GameManager
{
	/// <summary>
	/// Must be set, through GameInterface.SetInterface, before a rewarded video finishes.
	/// </summary>
	public static GameInterface gameInterface;
	/// <summary>
	/// Set by SetPackage; RateGame and ShareOther build the store address from it.
	/// </summary>
	private static string package;

	//广告在游戏开始时启动
	static GameManager()
	{
		Advertisement.Initialize(AdsIds.unityId);
	}
	public static void SetPackage(string name)
	{
		package = name;
	}

	#region 插页广告
	public static void GameStart()
	{
		ShowInterstitial();
	}
	public static void LoadGame()
	{
		ShowInterstitial();
	}
	public static void ExitMenu()
	{
		ShowInterstitial();
	}
	public static void GamePause()
	{
		ShowInterstitial();
	}
	public static void ExitGame()
	{
		ShowInterstitial();
	}
	private static void ShowInterstitial()
	{
		if (Advertisement.IsReady())
			Advertisement.Show();
	}
	#endregion

	//视频奖励金币
	public static void GetFreeCoint()
	{
		Advertisement.Show("rewardedVideo", new ShowOptions
		{
			resultCallback = result =>
			{
				// A skipped or failed video pays nothing.
				if (result == ShowResult.Finished)
					gameInterface.GetReward(GameData.videoCoins);
			}
		});
	}
	public static void RateGame()
	{
		OpenDownload(package);
	}
	public static void OpenDownload(string name)
	{
		Application.OpenURL(StoreAddress(name));
	}
	public static void ShareOther()
	{
		Debug.Log("Share: " + StoreAddress(package));
	}
	private static string StoreAddress(string name)
	{
		return "market://details?id=" + name;
	}

	#region 排行榜和成就
	public static void ShowLeaderboardsRequested(int score, int board)
	{
		// Board n reports to id "leaderboard" plus n. The board UI opens once the report
		// completes, whether or not it succeeded.
		Social.ReportScore(score, "leaderboard" + board, success => Social.ShowLeaderboardUI());
	}
	public static void ShowAchievementsRequested(int score)
	{
		Social.ReportScore(score, "achievements", success => Social.ShowAchievementsUI());
	}
	#endregion
}
