/*
 * Serializable holder for BGM, voice and SE volumes and the mute flags; Init puts all of them back
 * to full volume, unmuted.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundVolume
{
    public float BGM = 1.0f;
	public float Voice = 1.0f;
	public float SE = 1.0f;
	public bool bgmMute;
	public bool seMute;	

	public void Init()
	{
		BGM = 1.0f;
		Voice = 1.0f;
		SE = 1.0f;
		bgmMute = false;
		seMute = false;
	}
}
