/*
 * Game-over panel. ShowPanel makes it visible and, one second later, shows the crashed image and
 * freezes time; Show2 goes straight to the over image with time frozen. UpdateOverInfo writes the
 * run's results into the labels, and Score returns the stored best for the current map's mode, a
 * value the pause panel also uses for ranking and achievements.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// 游戏结束界面脚本
/// </summary>
public class OverViewPresenter : ViewBase<OverViewPresenter>
{
    /// <summary>
    /// Names are matched as literals here, and no click sound is played on this panel.
    /// </summary>
    protected override void HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnCancel":
                btnCancelActive();
                break;
            case "btnFree":
                GameManager.GetFreeCoint();
                break;
            case "btnRank":
                GameManager.ShowLeaderboardsRequested(Score(),1);
                break;
            case "btnMenu":
                // Loads the scene at build index 0 while timeScale may still be 0.
                SceneManager.LoadScene(0);
                break;
            case "btnRestart":
                // Restarting is delegated to GameMgr.StartGame.
                GameMgr.Instance.StartGame();
                break;
            case "btnLevel":
                GameManager.ShowAchievementsRequested(Score());
                break;
            case "btnGame1":
                GameManager.OpenDownload("com.fun.drift.car.racing");
                break;
            case "btnGame2":
                GameManager.OpenDownload("com.fun.high.speed.hdgame.car");
                break;
            case "btnRate":
                GameManager.RateGame();
                break;
            case "btnShare":
                GameManager.ShareOther();
                break;
        }
    }
   
    public void HidePanel()
    {
        ViewObject.SetActive(false);
    }
    public void btnCancelActive()
    {
        // Leaves the crashed image and shows the final results image.
        ImgDict["imgCrashed"].gameObject.SetActive(false);
        ImgDict["imgOver"].gameObject.SetActive(true);
    }
    public void ShowPanel()
    {
        ViewObject.SetActive(true);
        // Invoke counts scaled time, so ShowImgCrashed only runs if time is not already frozen
        // when ShowPanel is called.
        Invoke("ShowImgCrashed", 1);
    }
    private void ShowImgCrashed()
    {
        ImgDict["imgCrashed"].gameObject.SetActive(true);
        // Time is frozen only after the crashed image is visible.
        Time.timeScale = 0f;
    }
    public void Show2()
    {
        ViewObject.gameObject.SetActive(true);
        ImgDict["imgBroken"].gameObject.SetActive(false);
        ImgDict["imgOver"].gameObject.SetActive(true);
        Time.timeScale = 0f;
    }
    public void UpdateOverInfo(int score, int coins, int hightScore,float dis,float miss,float highSpeed)
    {
        TextDict["txtScore"].text = score + string.Empty;
        TextDict["txtCoins"].text = coins + string.Empty;
        TextDict["txtHightScore"].text = hightScore + string.Empty;
        // Distance and top speed are rounded to one decimal, so 12.345 becomes 12.3; miss is shown
        // unrounded.
        TextDict["txtDistance"].text =Math.Round(dis,1).ToString();
        TextDict["txtMiss"].text = miss.ToString();
        TextDict["txtHighSpeed"].text = Math.Round(highSpeed,1).ToString();
    }
    public int Score()
    {
        // Stays -1 for a mode without a stored score, such as No, and this is the value sent to
        // rankings and achievements.
        int score = -1;
        switch (MapManager.Instance.currentMap.type)
        {
            case Map.Type.One:
                score = PlayerManager.Instance.player.Score0;
                break;
            case Map.Type.Two:
                score = PlayerManager.Instance.player.Score1;
                break;
            case Map.Type.Timer:
                score = PlayerManager.Instance.player.Score2;
                break;

            default:
                break;
        }
        return score;


    }
}
