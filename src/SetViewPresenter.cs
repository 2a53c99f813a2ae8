using UnityEngine;

/// <summary>
/// 设置界面脚本
/// </summary>
public class SetViewPresenter : ViewBase<SetViewPresenter>
{
	public void ShowSeting()
	{
		ViewObject.SetActive(true);
		TextDict["txtSound"].text = SetManager.Instance.SoundMute ? "Off" : "On";
	}
	protected override void HandButton(GameObject btn)
	{
		SoundManager.Instance.PlayAudio("click");
		switch (btn.name)
		{
			case "btnSound":
				SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;//声音按钮
				TextDict["txtSound"].text = SetManager.Instance.SoundMute ? "Off" : "On";
				break;
			case "btnClose":
				ViewObject.SetActive(false);
				// Opened from the car screen, whose data panel btnSet hid, so that screen is shown again.
				// GameState stays CARSSELECT after the car screen's Back, so the screen itself is asked.
				if (ViewBase<CarsViewPresenter>.Instance.ViewObject.activeSelf)
					ViewBase<CarsViewPresenter>.Instance.ShowPanel();
				break;
		}
	}
}
