/*
 * Promotion panel that shows a randomly chosen game's icon, picture and name, with a button that
 * opens its download page. ShowPanel counts its own calls, so the panel only appears on the first
 * three of them for this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 推广界面脚本
/// </summary>
public class PopularizeViewPresenter : ViewBase<PopularizeViewPresenter> {

    /// <summary>
    /// Counts ShowPanel calls; from the fourth call on, ShowPanel returns without showing anything.
    /// </summary>
    private int tgcount;
    public Image TGIcon;
    public Image TGXc;
    /// <summary>
    /// Chosen in ShowPanel and read again when btnGame3 is pressed.
    /// </summary>
    public int index;
    /// <summary>
    /// icons, xcs and tgNane are indexed together, so xcs and tgNane need at least as many entries
    /// as icons.
    /// </summary>
    public Sprite[] icons;
    public Sprite[] xcs;
    public string[] tgNane;
    protected override void HandButton(GameObject btn)
    {
        SoundManager.Instance.PlayAudio("click");
        switch (btn.name)
        {
            case "btnClose":
                HidePanel();
                break;
            case "btnGame3":
                OpenDownLoad(index);
                break;
        }
    }
    public void ShowPanel()
    {
        tgcount++;
        if (tgcount > 3)
        {
            return;
        }
        else
        {
            // The upper bound is exclusive for integers, so index runs from 0 to icons.Length - 1.
            index = Random.Range(0, icons.Length);
            TGIcon.sprite = icons[index];
            TGXc.sprite = xcs[index];
            TextDict["txtTgName"].text= tgNane[index];
            ViewObject.SetActive(true);
        }
    }
    private void OpenDownLoad(int index)
    {
        // Only indices 0 to 2 open a page; any other index does nothing.
        switch (index)
        {
            case 0:
                GameManager.OpenDownload("com.fun.drift.car.racing");
                break;
            case 1:
                GameManager.OpenDownload("com.fun.hdgame.road.racing");
                break;
            case 2:
                GameManager.OpenDownload("com.fun.drift.car.racing");
                break;
            default:
                break;
        }
    }
    public void HidePanel()
    {
        ViewObject.SetActive(false);
    }

}
