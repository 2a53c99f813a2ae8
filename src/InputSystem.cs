using UnityEngine;

/// <summary>
/// 控制方式: the race scene's control sets, 0 tilt, 1 buttons, 2 wheel
/// </summary>
public class InputSystem : MonoBehaviour
{
	public static InputSystem inputSystem;

	public GameObject[] controllers;

	void Awake()
	{
		inputSystem = this;
	}
	public void SwitchController(int i)
	{
		for (int j = 0; j < controllers.Length; j++)
			controllers[j].SetActive(j == i);
	}
}
