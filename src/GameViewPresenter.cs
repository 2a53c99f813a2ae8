/*
 * Race HUD presenter: Start shows it and sets the GAME state, and its pause button hides it and
 * opens the pause panel.
 */
using UnityEngine;

/// <summary>
/// 游戏界面脚本: the race HUD
/// </summary>
public class GameViewPresenter : ViewBase<GameViewPresenter>
{
	private void Start()
	{
		ShowPanel();
	}
	public void ShowPanel()
	{
		ViewObject.SetActive(true);
		GameMgr.Instance.GameState = GameState.GAME;
	}
	protected override void HandButton(GameObject btn)
	{
		SoundManager.Instance.PlayAudio("click");
		switch (btn.name)
		{
			case "btnPause":
				ViewObject.SetActive(false);
				ViewBase<PauseViewPresenter>.Instance.ShowPanel();
				break;
		}
	}
}
