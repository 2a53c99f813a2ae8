using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏管理: the game's state between scenes and the race figures
/// </summary>
public class GameMgr
{
	public static GameMgr Instance;

	public enum ControlType { Tilt, Button, Wheel }

	public GameState GameState;
	//从车辆界面返回时显示菜单
	public bool menuBack;
	//本次运行已显示签到
	public bool isShowSign;
	public bool police;
	//车库场景, build index 0
	public string garageName = "Garage";
	public LineCarControl lineCarControl;
	public int currentCameraParentIndex;

	//比赛数据
	public int score;
	public float distance;
	public int miss;
	public float highSpeedAll;

	public GameMgr()
	{
		Instance = this;
	}
	/// <summary>
	/// Puts the race camera on mount i.
	/// </summary>
	public void SetCameraParent(int i)
	{
		lineCarControl.raceCamera.SetParent(lineCarControl.cameraParents[i], false);
		lineCarControl.raceCamera.localPosition = Vector3.zero;
	}
	/// <summary>
	/// Starts a new race on the current map.
	/// </summary>
	public void StartGame()
	{
		score = 0;
		distance = 0;
		miss = 0;
		highSpeedAll = 0;
		Time.timeScale = 1f;
		SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.Id);
	}
}
