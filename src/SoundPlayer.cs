using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sound effects by key. SoundPlayer.instance and Singleton&lt;SoundPlayer&gt;.instance are one
/// object. A key never loaded plays nothing.
/// </summary>
public class SoundPlayer
{
	Dictionary<string, AudioClip> seList = new Dictionary<string, AudioClip>();
	AudioSource source;

	public static SoundPlayer instance
	{
		get { return Singleton<SoundPlayer>.instance; }
	}

	public SoundPlayer()
	{
		// The source survives scene loads, as the player does.
		GameObject go = new GameObject("SoundPlayer");
		source = go.AddComponent<AudioSource>();
		Object.DontDestroyOnLoad(go);
	}

	//キーにファイルを登録（Resources/Sound以下）
	public void LoadSE(string key, string fileName)
	{
		seList[key] = Resources.Load("Sound/" + fileName, typeof(AudioClip)) as AudioClip;
	}

	public void playSE(string key)
	{
		AudioClip clip;
		if (seList.TryGetValue(key, out clip) && clip != null)
		{
			source.PlayOneShot(clip);
		}
	}
}
