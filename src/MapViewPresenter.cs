/*
 * Drives the track and race-mode selection panel, where every click reaches HandButton, which
 * plays the click sound and dispatches on the button's GameObject name. The panel has two pages:
 * imgScene for picking or buying a track, and imgType for picking the race mode. Both pages write
 * into MapManager.Instance.currentMap, so a track has to be chosen before a mode is set on it.
 * ShowScene fills in lock states and prices, and ShowType fills in the best score for each mode.
 * Pressing play shows the Load object, and 0.2 seconds later LoadScene sets the police flag from
 * the chosen mode and loads the scene for the map.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 赛道界面脚本
/// </summary>
public class MapViewPresenter : ViewBase<MapViewPresenter>
{
    /// <summary>
    /// 赛道按钮
    /// </summary>
    public const string btnMap0 = "btnMap0";
    /// <summary>
    /// 赛道按钮
    /// </summary>
    public const string btnMap1 = "btnMap1";
    /// <summary>
    /// 赛事类型按钮
    /// </summary>
    public const string btnType0 = "btnType0";
    /// <summary>
    /// 赛事类型按钮
    /// </summary>
    public const string btnType1 = "btnType1";
    /// <summary>
    /// 赛事类型按钮
    /// </summary>
    public const string btnType2 = "btnType2";
    /// <summary>
    /// 赛事类型按钮
    /// </summary>
    public const string btnType3 = "btnType3";
    /// <summary>
    /// 开始按钮
    /// </summary>
    public const string btnPlay = "btnPlay";
    /// <summary>
    /// 下一步按钮
    /// </summary>
    public const string btnNext = "btnNext";
    /// <summary>
    /// 退回按钮
    /// </summary>
    public const string btnBack = "btnBack";
    /// <summary>
    /// Goes back from the mode page to the track page inside this panel, while btnBack leaves the
    /// panel for the car panel.
    /// </summary>
    public const string btnBack1 = "btnBack1";
    /// <summary>
    /// 解锁按钮
    /// </summary>
    public const string btnLocked0 = "btnLocked0";
    /// <summary>
    /// 解锁按钮_城市
    /// </summary>
    public const string btnLocked1 = "btnLocked1";
    /// <summary>
    /// Asks GameManager.GetFreeCoint for free coins; the same button name is handled on the menu
    /// panel.
    /// </summary>
    public const string btnGetFree = "btnGetFree";
    public const string btnGetFreeCoins = "btnGetFreeCoins";
    /// <summary>
    /// 车父物体
    /// </summary>
    public GameObject carContatiner;

    /// <summary>
    /// Loading overlay that btnPlay switches on just before the delayed scene load.
    /// </summary>
    public GameObject Load;

    /// <summary>
    /// Dispatch is by GameObject name, so scene buttons must be named exactly as the constants
    /// above; any other name only plays the click sound.
    /// </summary>
    protected override void HandButton(GameObject btn)
    {
        //播放音乐
        SoundManager.Instance.PlayAudio("click");
        switch (btn.name)
        {
            case btnMap0:
                SelectedMap(0);
                break;
            case btnMap1:
                SelectedMap(1);
                break;
            case btnType0:
                SelectedType(0);
                break;
            case btnType1:
                SelectedType(1);
                break;
            case btnType2:
                SelectedType(2);
                break;
            case btnType3:
                SelectedType(3);
                break;
            case btnPlay:
                GameManager.LoadGame();
                Load.SetActive(true);
                // Invoke looks LoadScene up by its string name, so renaming that method breaks
                // this call without a compile error.
                Invoke("LoadScene", 0.2f);
                break;
            case btnNext:
                ShowType();
                // The promotion panel is closed when moving on to the mode page.
                ViewBase<PopularizeViewPresenter>.Instance.HidePanel();
                break;
            case btnBack:
                HidePanel();
                // HidePanel also switches carContatiner back on before the car panel is shown.
                ViewBase<CarsViewPresenter>.Instance.ShowPanel();
                break;
            case btnBack1:
                ImgDict["imgScene"].gameObject.SetActive(true);
                ImgDict["imgType"].gameObject.SetActive(false);
                break;
            case btnLocked0:
                UnLockedMap(0);
                break;
            case btnLocked1:
                UnLockedMap(1);
                break;
            case btnGetFree:
                GameManager.GetFreeCoint();
                break;
        }
    }
    /// <summary>
    /// The bool from GetCoins with the map's price decides the branch; on true the map becomes
    /// current, is unlocked, its lock button is hidden and the coin label is refreshed. With i = 1,
    /// for example, the button looked up is "btnLocked1".
    /// </summary>
    private void UnLockedMap(int i)
    {
        if (PlayerManager.Instance.GetCoins(MapManager.Instance.mapList[i].Price))
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            MapManager.Instance.currentMap.Locked = false;
            // Visibility follows the map's Locked flag, which was just set to false, so the lock
            // button is hidden.
            ButtonDict["btnLocked" + i].gameObject.SetActive(MapManager.Instance.mapList[i].Locked);
            UpdateCoins();
        }
        else
        {
            ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("NOT Enough Coins");
        }
    }
    /// <summary>
    /// 选中赛道
    /// </summary>
    /// <param name="i"></param>
    private void SelectedMap(int i)
    {
        // A locked map cannot be selected: only a tip is shown, and currentMap keeps its previous
        // value.
        if (MapManager.Instance.mapList[i].Locked)
        {
            ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("UnLocked");
        }
        else
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            // The highlight image imgMapbg is moved onto the chosen track button to mark it.
            ImgDict["imgMapbg"].rectTransform.position = ButtonDict["btnMap" + i].GetComponent<RectTransform>().position;
        }

    }
    /// <summary>
    /// 选中类型
    /// </summary>
    /// <param name="i"></param>
    private void SelectedType(int i)
    {
        // The mode is written into whichever map is current, which is the one last set by
        // SelectedMap or UnLockedMap. Button index maps to mode as follows: 0 One, 1 Two, 2 Timer,
        // 3 No.
        ImgDict["imgMapbg2"].rectTransform.position = ButtonDict["btnType" + i].GetComponent<RectTransform>().position;
        switch (i)
        {
            case 0:
                MapManager.Instance.currentMap.type = Map.Type.One;
                // Only mode 0 sets police here. Other modes leave it as it is until LoadScene sets
                // it from the mode.
                GameMgr.Instance.police = true;
                break;
            case 1:
                MapManager.Instance.currentMap.type = Map.Type.Two;
                break;
            case 2:
                MapManager.Instance.currentMap.type = Map.Type.Timer;
                break;
            case 3:
                MapManager.Instance.currentMap.type = Map.Type.No;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 显示赛道界面
    /// </summary>
    public void ShowPanel()
    {
        // Opening the panel hides the cars and resets police to false, so police only becomes true
        // through mode 0 or through LoadScene.
        ViewObject.SetActive(true);
        carContatiner.SetActive(false);
        UpdateCoins();
        GameMgr.Instance.police = false;
    }
    /// <summary>
    /// 隐藏赛道界面
    /// </summary>
    public void HidePanel()
    {
        ViewObject.SetActive(false);
        carContatiner.SetActive(true);
        // The promotion panel is closed together with this one.
        ViewBase<PopularizeViewPresenter>.Instance.HidePanel();
    }
    /// <summary>
    /// 显示选择赛道
    /// </summary>
    public void ShowScene()
    {
        UpdateCoins();
        // Each map in mapList needs a matching "btnLocked{i}" button and "txtMapPrice{i}" text;
        // with two maps these are indices 0 and 1.
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            ButtonDict["btnLocked" + i].gameObject.SetActive(MapManager.Instance.mapList[i].Locked);
            TextDict["txtMapPrice"+i].text= MapManager.Instance.mapList[i].Price.ToString();
        }
        ImgDict["imgScene"].gameObject.SetActive(true);
        ImgDict["imgType"].gameObject.SetActive(false);
    }
    public void ShowType()
    {
        // Score0 to Score2 fill the labels for mode buttons 0 to 2; mode 3 has no score label.
        UpdateTextScore(0, PlayerManager.Instance.player.Score0);
        UpdateTextScore(1, PlayerManager.Instance.player.Score1);
        UpdateTextScore(2, PlayerManager.Instance.player.Score2);
        ImgDict["imgType"].gameObject.SetActive(true);
        ImgDict["imgScene"].gameObject.SetActive(false);
    }
    /// <summary>
    /// 更新金币信息
    /// </summary>
    public void UpdateCoins()
    {
        TextDict["txtPlayerCoin"].text = PlayerManager.Instance.player.Coins.ToString();
    }
    public void UpdateTextScore(int id, int score)
    {
        TextDict["txtTypeScore" + id].text = score.ToString();
    }
    private void LoadScene()
    {
        GameMgr.Instance.police = MapManager.Instance.currentMap.type == Map.Type.One;
        
        // The scene name is "Play" followed by the map Id, so a map with Id 1 loads "Play1".
        SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.Id);
     
    }

}
