/*
 * Panel shared by the menu's exit prompt and its more-games view. ShowPanel shows it with the Yes
 * and No buttons and the QUIT title, while ShowPanelAndMore shows it and then hides those buttons
 * and sets the MORE title. Clicks open download pages, close the panel or quit the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 推广界面脚本
/// </summary>
public class ShareViewPresenter : ViewBase<ShareViewPresenter> {

    /// <summary>
    /// 左推广按钮
    /// </summary>
    public const string btnLeft = "btnLeft";
    /// <summary>
    /// 右推广按钮
    /// </summary>
    public const string btnRight = "btnRight";
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public const string btnClose = "btnClose";
    /// <summary>
    /// 退出推广游戏按钮
    /// </summary>
    public const string btnYes = "btnYes";
    /// <summary>
    /// 不退出按钮
    /// </summary>
    public const string btnNo = "btnNo";
    /// <summary>
    /// 退出推广标题
    /// </summary>
    public const string txtTitle = "txtTitle";
    /// <summary>
    /// Title texts written into txtTitle by ShowYesNo and HideYesNo.
    /// </summary>
    public const string QUIT = "QUIT";
    public const string MORE = "MORE";
    
    public void ShowPanelAndMore()
    {
        // The order matters: ShowPanel turns Yes and No on, and HideYesNo then turns them off
        // again.
        ShowPanel();
        HideYesNo();
    }
    public void ShowPanel()
    {
        ViewObject.SetActive(true);
        ShowYesNo();
    }
    protected override void HandButton(GameObject btn)
    {
        SoundManager.Instance.PlayAudio("click");
        switch (btn.name)
        {
            case btnLeft:
                GameManager.OpenDownload("com.fun.drift.car.racing");
                break;
            case btnRight:
                GameManager.OpenDownload("com.driver.racing.fun.speed");
                break;
            case btnClose:
                HidePanel();
                break;
            case btnYes:
                // Application.Quit has no effect inside the editor.
                Application.Quit();
                break;
            case btnNo:
                // Declining the exit simply hides the panel, the same as btnClose.
                HidePanel();
                break;
        }
      
    }
    public void ShowYesNo()
    {
        ButtonDict[btnYes].gameObject.SetActive(true);
        ButtonDict[btnNo].gameObject.SetActive(true);
        TextDict[txtTitle].text = QUIT;
    }
    public void HideYesNo()
    {
        ButtonDict[btnYes].gameObject.SetActive(false);
        ButtonDict[btnNo].gameObject.SetActive(false);
        TextDict[txtTitle].text = MORE;
    }
    public void HidePanel()
    {
        ViewObject.SetActive(false);
    }
}
