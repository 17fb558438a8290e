using UnityEngine;

/// <summary>
/// Plays the background music. BGM holds the clips in the order that GameManager.playBGM numbers
/// them: home000, battle000, town000.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	public AudioClip[] BGM;

	AudioSource source;

	void Awake()
	{
		source = GetComponent<AudioSource>();
	}

	//index番のBGMをループ再生
	public void PlayBGM(int index)
	{
		source.Stop();
		source.clip = BGM[index];
		source.loop = true;
		source.Play();
	}

	public void StopBGM()
	{
		source.Stop();
	}
}
