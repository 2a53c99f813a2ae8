/*
 * Runs the main menu. Start marks the game state as HOME, restores normal time and decides whether
 * the menu itself or the car panel appears. HandButton routes each click by GameObject name to
 * another panel or to a GameManager call, and then plays the click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 菜单界面脚本
/// </summary>
public class MenuViewPresenter :ViewBase<MenuViewPresenter>
{
    /// <summary>
    /// 按钮1
    /// </summary>
    public const string btnMore = "btnMore";
    /// <summary>
    /// 按钮2
    /// </summary>
    public const string btnPlay = "btnPlay";
    /// <summary>
    /// 按钮3
    /// </summary>
    public const string btnExit = "btnExit";
    /// <summary>
    /// 按钮4
    /// </summary>
    public const string btnRate = "btnRate";
    /// <summary>
    /// 按钮5
    /// </summary>
    public const string btnShare = "btnShare";
    /// <summary>
    /// 按钮6
    /// </summary>
    public const string btnRank = "btnRank";
    /// <summary>
    /// 按钮7
    /// </summary>
    public const string btnLevel = "btnLevel";
    /// <summary>
    /// 按钮8
    /// </summary>
    public const string btnSet = "btnSet";
    /// <summary>
    /// Asks GameManager.GetFreeCoint for free coins.
    /// </summary>
    public const string btnGetFree = "btnGetFree";
    /// <summary>
    /// Both game buttons pass a package identifier to GameManager.OpenDownload.
    /// </summary>
    public const string btnGame1 = "btnGame1";
    public const string btnGame2 = "btnGame2";

    public const string txtTickets= "txtTickets";
 
    // Use this for initialization
    private void Start()
    {
        // The state is set before ShowPanel runs, so GameStart already sees HOME.
        GameMgr.Instance.GameState = GameState.HOME;

        ShowPanel();
        // Other panels can leave timeScale at 0, and the game-over panel loads a scene from that
        // state, so time is set back to 1 here.
        Time.timeScale = 1f;
    }
    public void ShowPanel()
    {
        // When menuBack is false the menu itself stays hidden and the car selection panel opens
        // directly; when it is true the menu is shown.
        if (!GameMgr.Instance.menuBack)
        {
            ViewBase<CarsViewPresenter>.Instance.ShowPanel();
        }
        else
        {
            ViewObject.SetActive(true);
        }

        // GameStart runs on both branches.
        GameManager.GameStart();
    }
    protected override void HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case btnMore:
                ViewBase<ShareViewPresenter>.Instance.ShowPanelAndMore();
                break;
            case btnPlay:
                ViewBase<CarsViewPresenter>.Instance.ShowPanel();
                ViewObject.SetActive(false);
                break;
            case btnExit:
                GameManager.ExitGame();
                ViewBase<ShareViewPresenter>.Instance.ShowPanel();
                break;
            case btnRate:
                GameManager.RateGame();
                break;
            case btnShare:
                GameManager.ShareOther();
                break;
            case btnRank:
                // The best of the three mode scores is sent, so scores of 120, 300 and 90 submit
                // 300.
                int score = PlayerManager.Instance.player.Score0;
                if (PlayerManager.Instance.player.Score1 > score)
                {
                    score = PlayerManager.Instance.player.Score1;
                }
                if (PlayerManager.Instance.player.Score2> score)
                {
                    score = PlayerManager.Instance.player.Score2;
                }
                GameManager.ShowLeaderboardsRequested(score,1);
                break;
            case btnLevel:
                // The same best-of-three value is passed to the achievements screen.
                int score2 = PlayerManager.Instance.player.Score0;
                if (PlayerManager.Instance.player.Score1 > score2)
                {
                    score2 = PlayerManager.Instance.player.Score1;
                }
                if (PlayerManager.Instance.player.Score2 > score2)
                {
                    score2 = PlayerManager.Instance.player.Score2;
                }
                GameManager.ShowAchievementsRequested(score2);
                break;
            case btnSet:
                ViewBase<SetViewPresenter>.Instance.ShowSeting();
                break;
            case btnGetFree:
                GameManager.GetFreeCoint();
                break;
            case btnGame1:
                GameManager.OpenDownload("com.fun.drift.car.racing");
                break;
            case btnGame2:
                GameManager.OpenDownload("com.fun.high.speed.hdgame.car");
                break;
        }
        // The click sound plays after the action here, while the other panels play it first.
        SoundManager.Instance.PlayAudio("click");
    }
 
}
