/*
 * Holds the mute flag and per-channel volume levels; Init resets every level to 1 and unmutes.
 */
using UnityEngine;

[System.Serializable]
public class SoundVolume
{
	public bool	Mute;
	public float	BGM	= 1.0f;
	public float	Voice	= 1.0f;
	public float	SE	= 1.0f;

	public SoundVolume()
	{
	}

	public void	Init()
	{
		// Settings.

		BGM	= 1.0f;
		Voice	= 1.0f;
		SE	= 1.0f;
		Mute	= false;
	}
}
