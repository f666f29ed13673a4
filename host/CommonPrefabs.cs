using System;
using System.Linq;
using UnityEngine;

// the save data and the sound player that every scene hands to its scripts
static partial class Scenes
{
	public static GameObject GameDataPref()
	{
		GameObject pref = Engine.Asset ("GameData");
		pref.tag = "GameData";
		pref.AddComponent<GameData> ();
		return pref;
	}

	// a scene started directly (--scene NAME) makes the sound player the previous scene would have kept
	public static void KeepSoundManager()
	{
		if (!GameObject.FindGameObjectWithTag ("SoundManager")) {
			UnityEngine.Object.Instantiate (SoundManagerPref ());
		}
	}

	// two AudioSources (BGM, SE) and a placeholder clip per enum value, named after it
	public static GameObject SoundManagerPref()
	{
		GameObject pref = Engine.Asset ("SoundManager");
		pref.tag = "SoundManager";
		SoundManager s = pref.AddComponent<SoundManager> ();
		s.bgmSource = pref.AddComponent<AudioSource> ();
		s.seSource = pref.AddComponent<AudioSource> ();
		s.bgmClips = Enum.GetNames (typeof (SoundManager.ENUM_BGM)).Select (n => new AudioClip (n)).ToArray ();
		s.seClips = Enum.GetNames (typeof (SoundManager.ENUM_SE)).Select (n => new AudioClip (n)).ToArray ();
		return pref;
	}
}
