using UnityEngine;

/// <summary>
/// 提示界面脚本
/// </summary>
public class TipViewPresenter : ViewBase<TipViewPresenter>
{
	public void UpdateTipMessage(string msg)
	{
		TextDict["txtTip"].text = msg;
		ViewObject.SetActive(true);
		// The tip hides itself again on scaled time.
		Invoke("HidePanel", 1.5f);
	}
	private void HidePanel()
	{
		ViewObject.SetActive(false);
	}
	// The tip has no buttons.
	protected override void HandButton(GameObject btn)
	{
	}
}
