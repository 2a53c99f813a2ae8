/*
 * Drives the garage scene through clicks and waits, then checks the texts, panels and player
 * figures that result. Every test begins from the fresh game that GameTest builds: the Garage
 * scene on the car screen with the sign-in open, 20000 coins and the first car on the stand.
 * Figures are compared as exact strings, so a change in number formatting breaks them as surely as
 * a change in the rules.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The garage scene's jobs, one test each.
/// </summary>
public class GarageTests : GameTest
{
	[Fact]
	public void StartOpensCarScreenWithSignInThenBackOpensMenu()
	{
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);
		Assert.True(Shown("Cars") && Shown("Cars/imgSign") && Shown("Cars/btnSign0"));
		Assert.False(Shown("Menu"));
		Assert.Equal("20000", Text("Cars/txtPlayerCoin"));
		// Single fails on zero or several matches, so this also checks that one car model stands
		// on the display, inactive ones included through the true argument.
		Assert.Equal("Car0(Clone)", Program.Find("carContatiner/CarPos").GetComponentsInChildren<PlayShare>(true).Single().name);
		Do("click Cars/btnBack");
		Assert.True(Shown("Menu"));
		Assert.False(Shown("Cars") || Shown("carContatiner/CarPos"));
	}

	[Fact]
	public void MenuPlaysMoreAndExits()
	{
		// The same Share panel serves More and Quit: More hides its Yes button, Quit shows it, and
		// Yes ends the application, while No only closes the panel.
		Do("click Cars/btnBack", "click Menu/btnMore");
		Assert.Equal("MORE", Text("Share/txtTitle"));
		Assert.False(Shown("Share/btnYes"));
		Do("click Share/btnClose", "click Menu/btnExit");
		Assert.Equal("QUIT", Text("Share/txtTitle"));
		Do("click Share/btnNo");
		Assert.False(Shown("Share"));
		Do("click Menu/btnPlay");
		Assert.True(Shown("Cars"));
		Assert.False(Shown("Menu"));
		Do("click Cars/btnBack", "click Menu/btnExit", "click Share/btnYes");
		Printed("Application: quit");
	}

	[Fact]
	public void StorePagesShareAndBoards()
	{
		// Score1 is the highest, so 300 is the score expected at both the leaderboard and the
		// achievements.
		player.Score0 = 120;
		player.Score1 = 300;
		player.Score2 = 250;
		// Rank sits on the car screen and the rest on the menu, so Back comes between them; each
		// click leaves a line in the captured console output that Printed looks for.
		Do("click Cars/btnRank", "click Cars/btnBack", "click Menu/btnRate", "click Menu/btnShare", "click Menu/btnLevel", "click Menu/btnGame2");
		Printed("score 300 reported to leaderboard1");
		Printed("leaderboards shown");
		Printed("open market://details?id=com.fun.high.moto.speed");
		Printed("Share: market://details?id=com.fun.high.moto.speed");
		Printed("score 300 reported to achievements");
		Printed("open market://details?id=com.fun.high.speed.hdgame.car");
	}

	[Fact]
	public void FreeCoinsAfterTheVideo()
	{
		// Each free-coin video adds 1000: 20000 becomes 21000 on the car screen, then 22000 on the
		// map screen, which shows the same balance.
		Do("click Cars/btnGetFree");
		Assert.Equal("21000", Text("Cars/txtPlayerCoin"));
		Do("click Cars/btnNext", "click Map/btnGetFree");
		Assert.Equal("22000", Text("Map/txtPlayerCoin"));
		Printed("Ad: rewardedVideo watched");
	}

	[Fact]
	public void BrowsingCarsShowsEachCarWrappingRound()
	{
		// Next from the first car selects car 1 at 15000 coins with a top speed of 150, still
		// locked; two steps back pass car 0 and wrap to the last car, id 2 at 40000, and the stand
		// still holds one model.
		Do("click Cars/btnNextCar");
		Assert.Equal("15000", Text("Cars/txtCarCoin"));
		Assert.Equal("150", Text("Cars/txtMaxSpeed"));
		Assert.Equal(0.75f, Program.Find("Cars/imgSpeed").GetComponent<Image>().fillAmount);
		Assert.True(Shown("Cars/objLock"));
		Do("click Cars/btnPreCar", "click Cars/btnPreCar");
		Assert.Equal("40000", Text("Cars/txtCarCoin"));
		Assert.Equal(2, CarManager.Instance.currentCar.id);
		Assert.Single(Program.Find("carContatiner/CarPos").GetComponentsInChildren<PlayShare>(true));
	}

	[Fact]
	public void BuyingACar()
	{
		// Car 1 costs 15000, leaving 5000 of 20000; the next car costs 40000, so the second
		// purchase is refused and the balance stays 5000.
		Do("click Cars/btnNextCar", "click Cars/btnBuyCar");
		Assert.False(CarManager.Instance.currentCar.Locked);
		Assert.False(Shown("Cars/objLock"));
		Assert.Equal("5000", Text("Cars/txtPlayerCoin"));
		Assert.Equal("Unlock Success", Text("Tip/txtTip"));
		Do("click Cars/btnNextCar", "click Cars/btnBuyCar");
		Assert.True(CarManager.Instance.currentCar.Locked);
		Assert.Equal(5000, player.Coins);
		Assert.Equal("NOT Enough Coins", Text("Tip/txtTip"));
	}

	[Fact]
	public void UpgradingRaisesTheStatAndTakesItsCost()
	{
		// The first acceleration level costs 1000 (20000 to 19000), and the next level's cost,
		// 2000, is shown in its place.
		Do("click Cars/btnUp", "click Cars/btnUpAcc");
		Assert.Equal(1, CarManager.Instance.currentCar.AccLevel);
		Assert.Equal("5", Text("Cars/txtAcc"));
		Assert.Equal("2000", Text("Cars/txtAccUpCoins"));
		Assert.Equal("19000", Text("Cars/txtPlayerCoin"));
		Assert.Equal("Upgrade Success", Text("Tip/txtTip"));
	}

	[Fact]
	public void PaintingAppliesForFiveHundredOrIsDropped()
	{
		// Picking a colour only previews it on the shared body material; the car's stored colour
		// stays white until Apply, which charges 500 and returns to the data page. A later pick
		// closed without Apply puts the material back to the applied colour and charges nothing.
		Car car = CarManager.Instance.currentCar;
		Material body = GameContext.gameContext.prefabs[0].bodyMaterial;
		Color picked = Program.Find("Cars/btnColor3").GetComponent<Image>().color;
		Do("click Cars/btnColor", "click Cars/btnColor3");
		Assert.Equal(picked, body.GetColor("_DiffuseColor"));
		Assert.Equal(Color.white, car.color);
		Do("click Cars/btnApplyColor");
		Assert.Equal(picked, car.color);
		Assert.Equal(19500, player.Coins);
		Assert.False(Shown("Cars/imgColor"));
		Assert.True(Shown("Cars/imgData"));
		Do("click Cars/btnColor", "click Cars/btnColor7", "click Cars/btnColorClose");
		Assert.Equal(picked, body.GetColor("_DiffuseColor"));
		Assert.Equal(picked, CarManager.Instance.currentColor);
		Assert.Equal(19500, player.Coins);
	}

	[Fact]
	public void DailySignInGivesSlotZeroOnceARun()
	{
		// Claiming slot 0 raises tickets to 4 and the sign-in day to 1, hides the sign-in and
		// shows the stand; reopening the car screen from the menu does not bring it back.
		Do("click Cars/btnSign0");
		Assert.Equal(4, player.Tickets);
		Assert.Equal(1, player.SignDay);
		Assert.False(Shown("Cars/imgSign"));
		Assert.True(Shown("carContatiner/CarPos"));
		Do("click Cars/btnBack", "click Menu/btnPlay");
		Assert.False(Shown("Cars/imgSign"));
	}

	[Fact]
	public void BonusWheelTakesATicketAndGivesItsSlotsPrize()
	{
		// The wheel hides the car screen's Back button while open; the first start takes one
		// ticket, leaving 2, and sets it spinning (IsOK false), and a second start during the spin
		// takes none.
		Do("click Cars/btnBonus");
		Assert.False(Shown("Cars/btnBack"));
		Do("click Cars/btnBonusStart");
		Assert.Equal("2", Text("Cars/txtPlayerTickets"));
		Assert.False(ViewBase<CarsViewPresenter>.Instance.bonus.IsOK);
		Do("click Cars/btnBonusStart");
		Assert.Equal(2, player.Tickets);
		// After three seconds the wheel has stopped; the prize slot is found by matching the gains
		// over 20000 coins and 2 tickets against both tables, and Single fails if no slot or more
		// than one fits.
		Do("wait 3");
		Assert.True(ViewBase<CarsViewPresenter>.Instance.bonus.IsOK);
		int slot = Enumerable.Range(0, GameData.bonusCoins.Length).Single(i => GameData.bonusCoins[i] == player.Coins - 20000 && GameData.bonusTickets[i] == player.Tickets - 2);
		Assert.Equal((20000 + GameData.bonusCoins[slot]).ToString(), Text("Cars/txtPlayerCoin"));
		Do("click Cars/btnBonusBack");
		Assert.True(Shown("Cars/btnBack"));
	}

	[Fact]
	public void ChoosingTrackAndModeStartsTheRace()
	{
		// Next leaves the car screen for the map screen's track page and hides the stand; Type2
		// sets the Timer mode, and Back1 returns from the mode page to the track page.
		Do("click Cars/btnNext");
		Assert.True(Shown("Map") && Shown("Map/imgScene"));
		Assert.False(Shown("carContatiner/CarPos"));
		Do("click Map/btnNext", "click Map/btnType2");
		Assert.Equal(Map.Type.Timer, MapManager.Instance.currentMap.type);
		Do("click Map/btnBack1");
		Assert.True(Shown("Map/imgScene"));
		// The loading view is up within 0.1 seconds of Play, and Play1 with the game view and GAME
		// state by 0.2, since the stub's LoadScene takes effect only at the next frame.
		Do("click Map/btnNext", "click Map/btnPlay", "wait 0.1");
		Assert.True(Shown("Map/Load"));
		Do("wait 0.1");
		Assert.Equal("Play1", SceneManager.GetActiveScene().name);
		Assert.True(Shown("Game"));
		Assert.Equal(GameState.GAME, GameMgr.Instance.GameState);
	}

	[Fact]
	public void PromotionPopupShowsAPromo()
	{
		// Opening the map screen also raises the promotion popup, whose name text and icon follow
		// the index the presenter holds.
		Do("click Cars/btnNext");
		PopularizeViewPresenter promo = ViewBase<PopularizeViewPresenter>.Instance;
		Assert.True(Shown("Popularize"));
		Assert.Equal("Promo " + promo.index, Text("Popularize/txtTgName"));
		Assert.Same(promo.icons[promo.index], promo.TGIcon.sprite);
		Do("click Popularize/btnClose");
		Assert.False(Shown("Popularize"));
	}

	[Fact]
	public void SettingsPanelFlipsSoundAndReturnsToTheCarScreen()
	{
		// Settings opened from the car screen hide the car data and come back to it on Close;
		// opened from the menu, Close returns to the menu. The sound toggle mutes the SetManager
		// and shows Off.
		Do("click Cars/btnSet");
		Assert.True(Shown("Set"));
		Assert.False(Shown("Cars/imgData"));
		Do("click Set/btnSound");
		Assert.Equal("Off", Text("Set/txtSound"));
		Assert.True(SetManager.Instance.SoundMute);
		Do("click Set/btnClose");
		Assert.False(Shown("Set"));
		Assert.True(Shown("Cars/imgData"));
		Do("click Cars/btnBack", "click Menu/btnSet", "click Set/btnClose");
		Assert.True(Shown("Menu"));
		Assert.False(Shown("Cars"));
	}

	[Fact]
	public void TipShowsAndHidesAgain()
	{
		// Colour on a locked car raises the Locked tip, which is gone again after two seconds of
		// scaled time.
		Do("click Cars/btnNextCar", "click Cars/btnColor");
		Assert.True(Shown("Tip"));
		Assert.Equal("Locked", Text("Tip/txtTip"));
		Do("wait 2");
		Assert.False(Shown("Tip"));
	}
}
