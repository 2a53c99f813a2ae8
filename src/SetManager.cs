/// <summary>
/// 设置管理
/// </summary>
public class SetManager
{
	public static SetManager Instance;

	//GameMgr.ControlType
	public int ControlType;
	public int CameraType;
	public bool UseMirrors = true;
	public bool SoundMute;

	public SetManager()
	{
		Instance = this;
	}
	/// <summary>
	/// Shows or hides the race car's mirror when there is one.
	/// </summary>
	public void SetUseMirrors(bool b)
	{
		if (GameMgr.Instance.lineCarControl)
			GameMgr.Instance.lineCarControl.mirror.SetActive(b);
	}
}
