using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 界面基类: every panel's presenter. ViewObject is the panel that ShowPanel/HidePanel turn on and off.
/// </summary>
public abstract class ViewBase<T> : MonoBehaviour where T : ViewBase<T>
{
	public static T Instance;

	public GameObject ViewObject;

	//界面下的文字,图片和按钮 按名字
	protected Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
	protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();
	protected Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();

	protected virtual void Awake()
	{
		Instance = (T)this;
		foreach (Text text in ViewObject.GetComponentsInChildren<Text>(true))
			TextDict[text.name] = text;
		foreach (Image img in ViewObject.GetComponentsInChildren<Image>(true))
			ImgDict[img.name] = img;
		foreach (Button button in ViewObject.GetComponentsInChildren<Button>(true))
		{
			ButtonDict[button.name] = button;
			button.onClick.AddListener(() => HandButton(button.gameObject));
		}
	}

	/// <summary>
	/// 处理按钮点击
	/// </summary>
	protected abstract void HandButton(GameObject btn);
}
