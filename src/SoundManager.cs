/*
 * Plays music and effects from Resources by name on its two sources, and does nothing while
 * SoundMute is set. Awake makes the latest instance the shared one.
 */
using UnityEngine;

/// <summary>
/// 声音管理, one in each scene
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	//背景音乐
	public AudioSource musicAudioCSource;
	//音效
	public AudioSource effectAudioSource;

	void Awake()
	{
		Instance = this;
	}
	public void PlayBGM(string name)
	{
		if (SetManager.Instance.SoundMute)
			return;
		musicAudioCSource.clip = Resources.Load<AudioClip>(name);
		musicAudioCSource.loop = true;
		musicAudioCSource.Play();
	}
	public void PlayAudio(string name)
	{
		if (SetManager.Instance.SoundMute)
			return;
		effectAudioSource.PlayOneShot(Resources.Load<AudioClip>(name));
	}
}
