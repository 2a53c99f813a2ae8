/*
 * Checks the limits behind the garage and race features: refused purchases and upgrades, the
 * upgrade tables and cap, locks on cars and tracks, sign-in timing and awards, how often the
 * promotion shows, out-of-range dropdown picks, scoring per mode, police and muting. Several tests
 * call presenter methods or set fields directly to reach a state the buttons alone would not.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void CoinsAndTicketsAreRefusedWithoutBeingTaken()
	{
		// 499 coins is one short of the 500 paint price and too little for the speed upgrade, and
		// 0 tickets cannot spin the wheel, so each purchase that follows is refused and both
		// balances stay unchanged.
		player.Coins = 499;
		player.Tickets = 0;
		Do("click Cars/btnUp", "click Cars/btnUpSpeed", "click Cars/btnColor", "click Cars/btnColor1", "click Cars/btnApplyColor");
		Assert.Equal(0, CarManager.Instance.currentCar.SpeedLevel);
		Assert.Equal(Color.white, CarManager.Instance.currentCar.color);
		Assert.Equal("NOT Enough Coins", Text("Tip/txtTip"));
		Do("click Cars/btnColorClose", "click Cars/btnBonus", "click Cars/btnBonusStart", "click Cars/btnNext", "click Map/btnLocked1");
		// With no ticket the wheel never starts, so it still reads as stopped.
		Assert.True(ViewBase<CarsViewPresenter>.Instance.bonus.IsOK);
		Assert.True(MapManager.Instance.mapList[1].Locked);
		Assert.Equal((499, 0), (player.Coins, player.Tickets));
		// A balance equal to the price is enough.
		player.Coins = 15000;
		// Car 1 costs exactly 15000, leaving 0.
		Do("click Map/btnBack", "click Cars/btnBonusBack", "click Cars/btnNextCar", "click Cars/btnBuyCar");
		Assert.False(CarManager.Instance.currentCar.Locked);
		Assert.Equal(0, player.Coins);
	}

	[Fact]
	public void EachLevelCostsItsTableEntryUpToTheCapShownAsMax()
	{
		player.Coins = 100000;
		Do("click Cars/btnUp");
		// Each stat's costs come from its GameData table indexed by level, so level 0 costs
		// costs[0].
		foreach ((string stat, int[] costs, Func<Car, int> value) in new (string, int[], Func<Car, int>)[] {
			("Speed", GameData.maxspeed, c => c.MaxSpeed), ("Brake", GameData.brake, c => c.Brake),
			("Fuel", GameData.fuel, c => c.Fuel), ("Acc", GameData.acc, c => c.Acc) })
		{
			for (int level = 0; level < 3; level++)
			{
				int coins = player.Coins;
				Do("click Cars/btnUp" + stat);
				Assert.Equal(coins - costs[level], player.Coins);
			}
			// After three levels the cost text reads Max, and a fourth click is refused, with the
			// stat value and coins compared before and after it.
			Assert.Equal("Max", Text("Cars/txt" + stat + "UpCoins"));
			int top = value(CarManager.Instance.currentCar);
			int left = player.Coins;
			Do("click Cars/btnUp" + stat);
			Assert.Equal("Highest Level", Text("Tip/txtTip"));
			Assert.Equal((top, left), (value(CarManager.Instance.currentCar), player.Coins));
		}
		Assert.Equal("170", Text("Cars/txtMaxSpeed"));
		Assert.Equal("16", Text("Cars/txtBrake"));
	}

	[Fact]
	public void LockedCarAndTrackRefuseUntilUnlocked()
	{
		// On locked car 1 an upgrade is refused without taking coins, and the colour page does not
		// open.
		Do("click Cars/btnNextCar", "click Cars/btnUp", "click Cars/btnUpFuel");
		Assert.Equal("Locked", Text("Tip/txtTip"));
		Assert.Equal((0, 20000), (CarManager.Instance.currentCar.FuelLevel, player.Coins));
		Do("click Cars/btnColor");
		Assert.False(Shown("Cars/imgColor"));
		// Track buttons count from 0 and map Ids from 1: locked btnMap1 raises the UnLocked tip
		// and leaves Id 1 current, unlocking costs 10000 and selects Id 2, and afterwards btnMap1
		// selects it again with the highlight moved to the button's x.
		Do("click Cars/btnNext", "click Map/btnMap1");
		Assert.Equal("UnLocked", Text("Tip/txtTip"));
		Assert.Equal(1, MapManager.Instance.currentMap.Id);
		Do("click Map/btnLocked1");
		Assert.Equal(2, MapManager.Instance.currentMap.Id);
		Assert.False(Shown("Map/btnLocked1"));
		Assert.Equal("10000", Text("Map/txtPlayerCoin"));
		Do("click Map/btnMap0", "click Map/btnMap1");
		Assert.Equal(2, MapManager.Instance.currentMap.Id);
		Assert.Equal(Program.Find("Map/btnMap1").transform.position.x, Program.Find("Map/imgMapbg").transform.position.x);
	}

	[Fact]
	public void SignInCountsDownAndRewardsBySlot()
	{
		CarsViewPresenter cars = ViewBase<CarsViewPresenter>.Instance;
		// A start 4 h 15 min 30 s ago leaves 24 h minus that, 19:44:30, for slot 1 and 48 h minus
		// it, 43:44:30, for slot 2; only hours and minutes are asserted because the seconds move
		// with the clock and the one-second wait.
		cars.CalculateTime(DateTime.Now - new TimeSpan(4, 15, 30), 1);
		Do("wait 1");
		Assert.StartsWith("19:44:", Text("Cars/txtSign1"));
		Assert.StartsWith("43:44:", Text("Cars/txtSign2"));
		// Opening slot 2 on a claim from a day ago marks slot 1 as taken and hides slot 0; slot 2
		// raises coins to 25000 and tickets to 4, and award 6 adds 10000 coins and no ticket.
		cars.ShowSign(2, true, DateTime.Now.AddDays(-1));
		Assert.True(Shown("Cars/btnSign2"));
		Assert.True(Shown("Cars/imgGetSign1"));
		Assert.False(Shown("Cars/btnSign0"));
		Do("click Cars/btnSign2");
		Assert.Equal((25000, 4), (player.Coins, player.Tickets));
		Assert.Equal("25000", Text("Cars/txtPlayerCoin"));
		Do("call Cars GetSignAward 6");
		Assert.Equal((35000, 4), (player.Coins, player.Tickets));
	}

	[Fact]
	public void PromotionShowsThreeTimesAndEachOpensItsGame()
	{
		// Each pass sets the promo index before Game3 opens its game, and after three showings the
		// popup no longer appears; the output must name the drift game, the road game, then the
		// drift game again, in that order.
		for (int i = 0; i < 3; i++)
		{
			Do("click Cars/btnNext");
			Assert.True(Shown("Popularize"));
			ViewBase<PopularizeViewPresenter>.Instance.index = i;
			Do("click Popularize/btnGame3", "click Map/btnBack");
		}
		Do("click Cars/btnNext");
		Assert.False(Shown("Popularize"));
		Assert.Matches("drift.car.racing(.|\n)*hdgame.road.racing(.|\n)*drift.car.racing", output.ToString());
	}

	[Fact]
	public void PauseCameraOutsideTheMountsAndControlTypes()
	{
		StartRace();
		// Index 5 is past the camera mounts, so the camera falls back to Mount0 while the index is
		// stored as picked.
		Do("click Game/btnPause", "click Pause/btnShowSet", "pick Pause/dropCamera 5");
		Assert.Equal("Mount0", Program.Find("Car/Camera").transform.parent.name);
		Assert.Equal(5, GameMgr.Instance.currentCameraParentIndex);
		string[] sets = { "Tilt", "Buttons", "Wheel" };
		// The order starts at 1 because the dropdown begins at 0 and a pick equal to the current
		// value fires no event; types 1 and 2 use wheel control, type 0 does not, only the
		// matching input set is shown, and type 3 leaves the wheel set up.
		foreach (int type in new[] { 1, 0, 2 })
		{
			Do("pick Pause/dropControl " + type);
			Assert.Equal(type != 0, GameMgr.Instance.lineCarControl.wheelControl);
			for (int i = 0; i < 3; i++)
				Assert.Equal(i == type, Shown("InputSystem/" + sets[i]));
		}
		Do("pick Pause/dropControl 3");
		Assert.True(Shown("InputSystem/Wheel"));
	}

	[Fact]
	public void GameOverScoreFollowsTheMode()
	{
		(player.Score0, player.Score1, player.Score2) = (10, 20, 30);
		StartRace();
		OverViewPresenter over = ViewBase<OverViewPresenter>.Instance;
		// Each mode reads its own best score, and mode No gives -1.
		foreach ((Map.Type type, int score) in new[] { (Map.Type.One, 10), (Map.Type.Two, 20), (Map.Type.Timer, 30), (Map.Type.No, -1) })
		{
			MapManager.Instance.currentMap.type = type;
			Assert.Equal(score, over.Score());
		}
	}

	[Fact]
	public void PoliceFollowsModeOne()
	{
		StartRace();
		// A race started through StartRace runs with police; returning to the map screen clears
		// it, and choosing mode 1 sets it again.
		Assert.True(GameMgr.Instance.police);
		Do("click Game/btnPause", "click Pause/btnQuit", "click Menu/btnPlay", "click Cars/btnNext");
		Assert.False(GameMgr.Instance.police);
		Do("click Map/btnNext", "click Map/btnType0", "click Map/btnType1");
		Assert.True(GameMgr.Instance.police);
		Do("click Map/btnPlay", "wait 0.2");
		Assert.False(GameMgr.Instance.police);
	}

	[Fact]
	public void MutedSoundPlaysNothing()
	{
		Assert.True(SoundManager.Instance.musicAudioCSource.isPlaying);
		// Only GameMgr is reset before the new start, so the mute set on SetManager carries over:
		// the music does not play, and neither does the click's effect sound.
		SetManager.Instance.SoundMute = true;
		// A new run, which opens on the car screen again.
		GameMgr.Instance = null;
		Program.Start();
		Assert.False(SoundManager.Instance.musicAudioCSource.isPlaying);
		Do("click Cars/btnBack");
		Assert.False(SoundManager.Instance.effectAudioSource.isPlaying);
	}
}
