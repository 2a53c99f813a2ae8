using UnityEngine;

/// <summary>
/// The player's car in the race scene, with the race camera, its mount points and the rear-view mirror.
/// </summary>
public class LineCarControl : MonoBehaviour
{
	public bool wheelControl;
	public Transform raceCamera;
	public Transform[] cameraParents;
	public GameObject mirror;

	void Awake()
	{
		GameMgr.Instance.lineCarControl = this;
	}
}
