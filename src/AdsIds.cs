/*
 * Holds game, ad network and analytics identifiers as static values for other code to read;
 * nothing in this class changes them.
 */
using UnityEngine;

public class AdsIds {

	/// <summary>
	/// Only two distinct values appear here: game1, game3 and game5 are equal, as are game2 and
	/// game4.
	/// </summary>
	public const string game1 =  "com.example.game.first";
	public const string game2 = "com.example.game.second";
	public const string game3 = "com.example.game.first";
	public const string game4 = "com.example.game.second";
	public const string game5 = "com.example.game.first";
	
	/// <summary>
	/// Unlike the game constants, these ID fields are not const, so other code can reassign them at
	/// runtime.
	/// </summary>
	public static string admobBannerId = "ca-app-pub-0000000000000000/0000000000";
	public static string admobFullId = "ca-app-pub-0000000000000000/0000000001";
	public static string admobRewardId = "ca-app-pub-0000000000000000/0000000002";

	public static string unityId = "UNITY_ADS_GAME_ID";
	public static string googleAnalysisId = "UA-0000000-0";
	
	public static string chartboostAppId = "CHARTBOOST_APP_ID";
	public static string chartboostAppSign = "CHARTBOOST_APP_SIGNATURE";

}
