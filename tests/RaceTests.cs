/*
 * Plays the race scene reached through StartRace, setting GameMgr figures and calling the over
 * panel's methods directly, then checks what the pause and game-over panels show and where their
 * buttons lead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The race scene's jobs, one test each.
/// </summary>
public class RaceTests : GameTest
{
	[Fact]
	public void PauseShowsTheRaceFiguresAndItsSettings()
	{
		StartRace();
		GameMgr.Instance.score = 42;
		// 12.34 is shown with one decimal and a KM suffix; pausing sets timeScale to 0 and stops
		// the engine sound.
		GameMgr.Instance.distance = 12.34f;
		AudioSource engine = Program.Find("Car").GetComponent<AudioSource>();
		Do("click Game/btnPause");
		Assert.True(Shown("Pause"));
		Assert.False(Shown("Game"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("42", Text("Pause/txtScore"));
		Assert.Equal("12.3KM", Text("Pause/txtDistance"));
		Assert.False(engine.isPlaying);
		Do("click Pause/btnShowSet", "click Pause/btnMirrors", "click Pause/btnSound", "pick Pause/dropCamera 2");
		Assert.Equal("Off", Text("Pause/txtMirrors"));
		Assert.False(Shown("Car/Mirror"));
		Assert.Equal("Off", Text("Pause/txtSound"));
		Assert.Equal("Mount2", Program.Find("Car/Camera").transform.parent.name);
		Do("click Pause/btnCloseSet", "click Pause/btnResume");
		Assert.True(Shown("Game"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(engine.isPlaying);
		// Restart reloads Play1: the scene load destroys the old roots, so the engine's GameObject
		// tests false, and timeScale is back at 1.
		Do("click Game/btnPause", "click Pause/btnRestart");
		Assert.Equal("Play1", SceneManager.GetActiveScene().name);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(engine.gameObject);
		Do("click Game/btnPause", "click Pause/btnQuit");
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);
		Assert.True(Shown("Menu"));
	}

	[Fact]
	public void GameOverShowsTheFiguresThenTheCrashAndItsButtons()
	{
		StartRace();
		// The six arguments are passed as text; the figures shown round to one decimal, so 88.88
		// reads 88.9.
		Do("call Over UpdateOverInfo 1200 35 1500 12.34 3.5 88.88", "call Over ShowPanel");
		Assert.Equal("12.3", Text("Over/txtDistance"));
		Assert.Equal("3.5", Text("Over/txtMiss"));
		Assert.Equal("88.9", Text("Over/txtHighSpeed"));
		Assert.False(Shown("Over/imgCrashed"));
		// The crash view comes after a delay on the scaled clock, which moves only while timeScale
		// is above 0; once it shows, time stands still.
		Do("wait 1");
		Assert.True(Shown("Over/imgCrashed"));
		Assert.Equal(0f, Time.timeScale);
		Do("click Over/btnCancel");
		Assert.True(Shown("Over/imgOver"));
		Assert.False(Shown("Over/imgCrashed"));
		// Free adds 1000 to the starting 20000; the starting scores are 0, hence the reported 0.
		Do("click Over/btnFree", "click Over/btnRate", "click Over/btnShare", "click Over/btnRank", "click Over/btnLevel", "click Over/btnGame1");
		Assert.Equal(21000, player.Coins);
		Printed("open market://details?id=com.fun.high.moto.speed");
		Printed("Share: market://");
		Printed("score 0 reported to leaderboard1");
		Printed("score 0 reported to achievements");
		Printed("open market://details?id=com.fun.drift.car.racing");
		GameMgr.Instance.score = 9;
		// Restart clears the score set to 9 and restarts time; Show2 then shows the over view
		// without the broken image, and Menu returns to Garage.
		Do("click Over/btnRestart");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, GameMgr.Instance.score);
		Assert.False(Shown("Over"));
		Do("call Over Show2");
		Assert.True(Shown("Over/imgOver"));
		Assert.False(Shown("Over/imgBroken"));
		Do("click Over/btnMenu");
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);
	}
}
