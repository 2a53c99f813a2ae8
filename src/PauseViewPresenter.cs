/*
 * Pause panel used during a race. ShowPanel freezes time, records PAUSE, brings the dropdowns and
 * labels in line with the saved settings and disables every AudioSource it finds; HidePanel
 * enables them again and restarts the looping ones. Listeners added in Awake write control and
 * camera choices into SetManager and apply them straight away. The quit and restart buttons turn
 * audio back on before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : ViewBase<PauseViewPresenter> {

    public Dropdown dropCamera;
    public Dropdown dropControl;
    /// <summary>
    /// Holds the found sources only between a search and its loop, and is cleared afterwards.
    /// </summary>
    private AudioSource[] audios;

    protected override void Awake()
    {
        base.Awake();

        // Assigning a new event replaces onValueChanged entirely, so any listeners set in the
        // Inspector are dropped and only these handlers run.
        Dropdown.DropdownEvent dpCameraEvent = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = dpCameraEvent;
        dpCameraEvent.AddListener(DropCameraChange);

        Dropdown.DropdownEvent dpControlEvent = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = dpControlEvent;
        dpControlEvent.AddListener(DropControlChange);

    }


    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="toGarage"></param>
    private void LoadScene(bool toGarage)
    {
        if (toGarage)
        {
            SceneManager.LoadScene(GameMgr.Instance.garageName);
            // SceneManager.LoadScene finishes on a later frame, so this call still runs first.
            GameManager.ExitMenu();//插页广告
        }
        else
        {
            // The restarted race runs at normal speed, as it does after ResumeGame.
            Time.timeScale = 1.0f;
            // Reloads the active scene by name, which restarts the current track.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            
        }
       
    }
    /// <summary>
    /// 恢复游戏
    /// </summary>
    private void ResumeGame()
    {
        HidePanel();
        ViewBase<GameViewPresenter>.Instance.ShowPanel();
        Time.timeScale = 1.0f;
    }
    /// <summary>
    /// 设置控制
    /// </summary>
    public void SetDefController()
    {
        // ControlType is stored as an int and compared against the enum values; a value matching
        // none of them leaves the controller unchanged.
        switch (SetManager.Instance.ControlType)
        {
            case (int)GameMgr.ControlType.Tilt:
                SetTiltController();
                break;
            case (int)GameMgr.ControlType.Button:
                SetButtonController();
                break;
            case (int)GameMgr.ControlType.Wheel:
                SetWheelController();
                break;

        }
    }
    private void SetMirrorsAndSound()
    {
        TextDict["txtMirrors"].text = SetManager.Instance.UseMirrors ? "On" : "Off";
        // The label is inverted: a muted setting shows "Off".
        TextDict["txtSound"].text = SetManager.Instance.SoundMute ? "Off" : "On";
    }
    private void SetController(int index)
    {
        InputSystem.inputSystem.SwitchController(index);
    }
    /// <summary>
    /// 设置倾斜的控制方式
    /// </summary>
    private void SetTiltController()
    {
        // Only tilt turns wheelControl off. Controller indices are 0 for tilt, 1 for buttons and 2
        // for the wheel.
        GameMgr.Instance.lineCarControl.wheelControl = false;
        SetController(0);
    }
    /// <summary>
    /// 设置方向盘控制方式
    /// </summary>
    private void SetWheelController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(2);

    }
    /// <summary>
    /// 设置按钮的控制方式
    /// </summary>
    private void SetButtonController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(1);
    }

    public void ShowPanel()
    {

        GameManager.GamePause();//插页广告
        ViewObject.SetActive(true);
        GameMgr.Instance.GameState = GameState.PAUSE;
        // Time is frozen before the dropdowns are set, so any handlers they fire run while paused.
        Time.timeScale = 0f;
        SetDefController();
        SetMirrorsAndSound();
        UpdatePauseInfo( GameMgr.Instance.score, GameMgr.Instance.distance, GameMgr.Instance.miss, GameMgr.Instance.highSpeedAll);

        // Setting a dropdown's value fires onValueChanged when it differs, which reapplies the
        // camera or control through the handlers from Awake.
        dropCamera.value=GameMgr.Instance.currentCameraParentIndex;
        dropControl.value = SetManager.Instance.ControlType;

        // Every AudioSource found is disabled so that nothing plays while paused.
        audios = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < audios.Length; i++)
        {
            audios[i].enabled = false;
        }
    }
    public void HidePanel()
    {
        ViewObject.SetActive(false);

        audios = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < audios.Length; i++)
        {
            audios[i].enabled = true;

            // Looping sources are restarted from the start with Play; non-looping ones are only
            // re-enabled.
            if(audios[i].loop)
                audios[i].Play();
        }
        audios = null;
    }
    protected override void HandButton(GameObject btn)
    {
        SoundManager.Instance.PlayAudio("click");
        switch (btn.name)
        {
            case "btnResume":
                ResumeGame();
                break;
            case "btnQuit":
                // Audio is turned back on here because HidePanel is not called on this path before
                // the scene changes.
                audios = FindObjectsOfType<AudioSource>();
                for (int i = 0; i < audios.Length; i++)
                {
                    audios[i].enabled = true;
                }
                audios = null;
                LoadScene(true);//主菜单场景
                break;
            case "btnShowSet":
                ImgDict["imgSet"].gameObject.SetActive(true);
                ImgDict["imgPause"].gameObject.SetActive(false);
                break;
            case "btnRestart":
                audios = FindObjectsOfType<AudioSource>();
                for (int i = 0; i < audios.Length; i++)
                {
                    audios[i].enabled = true;
                }
                audios = null;
                LoadScene(false);//当前场景
                break;
            case "btnMirrors":
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;//后视按钮
                TextDict["txtMirrors"].text = SetManager.Instance.UseMirrors ? "On" : "Off";
                // The mirror setting is flipped and then passed on through SetUseMirrors; the
                // sound toggle below only flips its flag.
                SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
                break;
            case "btnSound":
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;//声音按钮
                TextDict["txtSound"].text = SetManager.Instance.SoundMute ? "Off" : "On";
                break;
            case "btnCloseSet":
                ImgDict["imgSet"].gameObject.SetActive(false);//关闭按钮
                ImgDict["imgPause"].gameObject.SetActive(true);
                break;
            case "btnGame1":
                GameManager.OpenDownload("com.fun.drift.car.racing");
                break;
            case "btnGame2":
                GameManager.OpenDownload("com.fun.high.speed.hdgame.car");
                break;
            case "btnLevel":
                GameManager.ShowAchievementsRequested(ViewBase<OverViewPresenter>.Instance.Score());
                break;
            case "btnRank":
                GameManager.ShowLeaderboardsRequested(ViewBase<OverViewPresenter>.Instance.Score(),1);
                break;
        }
    }
    public void DropControlChange(int i)
    {
        SetManager.Instance.ControlType = i;
        SetDefController();
    }
    public void DropCameraChange(int i)
    {
        // The camera type is stored for any index, but only indices 0 to 3 move the camera parent;
        // the index is recorded either way.
        SetManager.Instance.CameraType = i;
        switch (i)
        {
            case 0:
                GameMgr.Instance.SetCameraParent(0);
                break;
            case 1:
                GameMgr.Instance.SetCameraParent(1);
                break;
            case 2:
                GameMgr.Instance.SetCameraParent(2);
                break;
            case 3:
                GameMgr.Instance.SetCameraParent(3);
                break;
        }
        GameMgr.Instance.currentCameraParentIndex = i;
    }
    public void UpdatePauseInfo(int score,float dis,int miss,float high)
    {
        TextDict["txtScore"].text = score.ToString();
        // One decimal with a unit suffix, so a distance of 3.456 shows as "3.5KM".
        TextDict["txtDistance"].text = dis.ToString("0.0") + "KM";
        TextDict["txtMiss"].text = miss.ToString();
        TextDict["txtHightSpeed"].text = high.ToString("0.0")+"SEC";
    }
}
