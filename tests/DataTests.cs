/*
 * Checks that GameData outlives scene loads, its own destruction and a restart on the same save
 * folder, that the all-reset restores a new game's values, that the debug exp grant climbs the
 * experience table to a cap, and that sound follows the mute flags and saved volumes. Each test
 * starts with a fresh temporary save folder, and a restart passes Game.SaveFolder back to read the
 * same save. Snapshots of every public field, with arrays cloned, are compared element by element.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DataTests
{
	static GameData Data => Game.Get<GameData>("GameData");

	// every public field of GameData, arrays copied
	static object[] Fields(GameData d) => typeof(GameData).GetFields(BindingFlags.Public | BindingFlags.Instance)
		.Select(f => f.GetValue(d) is Array a ? a.Clone() : f.GetValue(d)).ToArray();

	[Fact]
	public void WhatTownSavesIsReadBackByANewGameDataAfterASceneLoadAndAfterARestart()
	{
		Game.Start("Town");
		GameData data = Data;
		data.gold = 1234;
		// This is above the int range, so it only round-trips if the save keeps it as a long.
		data.totalGold = 5000000000L;
		data.spRegene = 1.5f;
		data.equipWeaponName = "sword";
		data.tutorialFlg[3] = true;
		data.weaponSoldFlg[5] = true;
		// Two-dimensional arrays and a DateTime are set too, so each kind of field is covered by
		// the comparisons below.
		data.eachStageRank[2, 3] = 3;
		data.amuletStepUpFlg[1, 2] = true;
		data.DailyRewardDate = new DateTime(2024, 5, 6);
		object[] saved = Fields(data);

		// returning to town saves (TownUIManager.Awake); the GameData object is kept
		Engine.LoadScene("Town");
		Assert.Same(data, Data);

		// without it, the town makes a new one from the prefab, which loads the save
		UnityEngine.Object.Destroy(data.gameObject);
		// Destroy takes effect at the end of the frame, so waiting first keeps the load from
		// finding the old object.
		Game.Wait(0.1f);
		Engine.LoadScene("Town");
		Assert.NotSame(data, Data);
		Assert.Equal(saved, Fields(Data));

		// the program started again on the same save folder
		Game.Start("Town", saveFolder: Game.SaveFolder);
		Assert.Equal(saved, Fields(Data));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ANewGameStartsFromTheValuesTheAllResetWindowSetsAndTheResetSurvivesTheLoadOfOpening()
	{
		Game.Start("Town");
		object[] fresh = Fields(Data);
		Data.lv = 50;
		Data.storyFlg[0] = true;
		Data.stageFlg[1, 1] = true;

		GameDataAllReset reset = new GameObject("AllReset").AddComponent<GameDataAllReset>();
		// The wait lets a frame pass so the new component's Start runs before ResetAll is called.
		Game.Wait(0.1f);
		GameData data = Data;
		reset.ResetAll();
		Game.Wait(0.1f);

		Assert.Equal("Opening", Engine.SceneName);
		Assert.Same(data, Data);
		Assert.Equal(fresh, Fields(data));
	}

	[Fact]
	public void DebugExpLevelsUpThroughTheTableAndStopsAtLevel300()
	{
		Game.Start("Town");
		LilyDebug debug = new GameObject("LilyDebug").AddComponent<LilyDebug>();
		Game.Wait(0.1f);
		GameData data = Data;

		debug.SelectGetExp();
		// Range(2, lv - 1) yields levels 2 through lv, so at lv 3 the threshold is 100 +
		// EXP_TABLE[2] + EXP_TABLE[3].
		int needed = 100 + Enumerable.Range(2, data.lv - 1).Sum(l => ExperienceTable.EXP_TABLE[l]);
		Assert.Equal(needed, data.nextLv);
		// The 100000 checked here must lie at or above the previous level's threshold and below
		// the next one.
		Assert.InRange(100000, needed - ExperienceTable.EXP_TABLE[data.lv], needed - 1);
		Assert.Equal(100 + 5 * (data.lv - 1), data.maxHp);
		Assert.Equal("LEVELUP", SoundManager.Instance.seSource.lastOneShot.name);
		Game.Wait(0.04f);
		Assert.Equal(("Lv " + data.lv, data.exp.ToString("n0") + " / " + needed.ToString("n0")),
			(Game.Find("txtLv").GetComponent<UnityEngine.UI.Text>().text, Game.Find("txtExp").GetComponent<UnityEngine.UI.Text>().text));

		// This is enough exp for every level: the level stops at 300, and a further grant leaves
		// it there.
		data.exp = 1000000000;
		debug.SelectGetExp();
		Assert.Equal(300, data.lv);
		Assert.Equal(100 + Enumerable.Range(2, 299).Sum(l => ExperienceTable.EXP_TABLE[l]), data.nextLv);
		debug.SelectGetExp();
		Assert.Equal(300, data.lv);
	}

	[Fact]
	public void BgmMuteFollowsTheFlagEveryFrameAndAMutedSeDoesNotPlay()
	{
		Game.Start("Town");
		Game.Wait(0.1f);
		SoundManager sound = Game.Get<SoundManager>("SoundManager");
		Assert.Equal("TOWN", sound.bgmSource.clip.name);
		Assert.True(sound.bgmSource.isPlaying);

		// a reward movie starts: RewardMovieManager mutes the BGM through the volume flags
		Game.Get<RewardMovieManager>("Adfurikun").MovieRewardCallback(
			new ArrayList { (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.START, "id", "" });
		Game.Wait(0.1f);
		Assert.True(sound.bgmSource.mute);
		// Playing a new track keeps it muted while the flag is set, and clearing the flag unmutes
		// it within a few frames.
		sound.PlayBGM(SoundManager.ENUM_BGM.BOSS, 0.6f, true);
		Assert.True(sound.bgmSource.mute);
		sound.volume.bgmMute = false;
		Game.Wait(0.1f);
		Assert.False(sound.bgmSource.mute);

		sound.volume.seMute = true;
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ARROW);
		Assert.Null(sound.seSource.lastOneShot);
		sound.volume.seMute = false;
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ARROW, 0.4f);
		Assert.Equal("ARROW", sound.seSource.lastOneShot.name);
	}

	[Fact]
	public void SavedVolumeLevelsAndBgmMuteApplyAndOnlyOneSoundManagerIsKept()
	{
		Game.Start("Town");
		Data.muteBGM = true;
		Data.Save();
		PlayerPrefs.SetFloat(Constant.PLAYERPREFS_BGM, 0.5f);
		PlayerPrefs.SetFloat(Constant.PLAYERPREFS_SE, 0.5f);
		PlayerPrefs.Save();
		Game.Start("Town", saveFolder: Game.SaveFolder);
		SoundManager sound = SoundManager.Instance;
		Assert.Equal(0.3f, sound.bgmSource.volume, 3);
		Assert.True(sound.bgmSource.mute);
		sound.PlaySE(SoundManager.ENUM_SE.SELECT, 0.4f);
		// The expected 0.2 is the saved 0.5 times the 0.4 asked for.
		Assert.Equal(0.2f, sound.seSource.lastOneShotVolume, 3);

		// a movie leaves the saved mute as it is
		Game.Wait(0.1f);
		Game.Get<RewardMovieManager>("Adfurikun").PlayMovieReward(RewardMovieManager.MOVIE_REWARD_TYPE.CONTINUE);
		Game.Wait(0.1f);
		Assert.Equal(1, Game.Get<AdfurikunMovieRewardUtility>("MovieReward").playCount);
		Assert.True(sound.bgmSource.mute);

		// A second manager is created here, and after the scene load only the first one remains
		// and keeps playing muted.
		UnityEngine.Object.Instantiate(Scenes.SoundManagerPref());
		Engine.LoadScene("Battle");
		Game.Wait(0.1f);
		Assert.Same(sound, SoundManager.Instance);
		Assert.Single(GameObject.FindGameObjectsWithTag("SoundManager"));
		Assert.True(sound.bgmSource.isPlaying);
		Assert.True(sound.bgmSource.mute);
	}
}
