/*
 * Plays the Opening and Ending story scenes and checks the shown lines against the story data in
 * Resources, along with the phase sets, the landing on Title and the flags saved for a later
 * start. PlayStory polls every 0.1 s, up to 1200 times or until the scene changes. It records a
 * line only when the text is fully opaque and differs from the last one, so fades and repeated
 * polls add nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests
{
	// Runs the current story scene until it loads another one; returns the lines shown
	// (each once, in order) and the phase sets that appeared under imgField.
	static (List<string> lines, List<string> phases) PlayStory(string textName)
	{
		string scene = Engine.SceneName;
		Text text = Game.Find(textName).GetComponent<Text>();
		Transform field = Game.Find("imgField").transform;
		var lines = new List<string>();
		var phases = new List<string>();
		// 1200 polls of 0.1 s give a story at most 120 s before the loop gives up.
		for (int i = 0; i < 1200 && Engine.SceneName == scene; i++)
		{
			if (text.color.a > 0.99f && (lines.Count == 0 || lines[^1] != text.text))
				lines.Add(text.text);
			if (field.childCount > 0 && (phases.Count == 0 || phases[^1] != field.GetChild(0).name))
				phases.Add(field.GetChild(0).name);
			Game.Wait(0.1f);
		}
		return (lines, phases);
	}

	[Fact]
	public void FirstStartPlaysTheTenOpeningLinesInTheChosenLanguageAndLandsOnTitle()
	{
		// In ja the lines are compared with the data's Text column, while the Ending test, started
		// in en, uses Text_en.
		Game.Start("Opening", "ja");
		Game.Wait(0.1f);
		Assert.NotNull(Game.Find("skipButton"));

		var (lines, phases) = PlayStory("openingText");

		var data = Resources.Load<OpeningStoryData>("OpeningStoryData").sheets[0].list;
		Assert.Equal(10, data.Count);
		Assert.Equal(data.Select(p => p.Text), lines);
		Assert.Equal(new[] { "Ph1Set(Clone)", "Ph2Set(Clone)", "Ph3Set(Clone)" }, phases);
		Assert.Equal("Title", Engine.SceneName);
		Assert.True(Game.Get<GameData>("GameData").openingFlg);
	}

	[Fact]
	public void OnceTownHasSavedTheOpeningWasSeenTheNextStartGoesStraightToTitle()
	{
		Game.Start("Opening");
		string save = Game.SaveFolder;
		Game.Wait(1f);
		Game.Tap("skipButton");
		Game.Wait(0.1f);
		// Loading Town is what saves openingFlg, so the restart below finds it set and goes
		// straight to Title.
		Engine.LoadScene("Town");
		Game.Wait(1f);

		Game.Start("Opening", saveFolder: save);
		Game.Wait(0.1f);

		Assert.Equal("Title", Engine.SceneName);
		Assert.Null(Game.Find("skipButton"));
	}

	[Fact]
	public void SkipButtonEndsTheOpeningAtOnce()
	{
		Game.Start("Opening");
		Game.Wait(3f);
		Assert.Equal("Opening line 1 (placeholder)", Game.Find("openingText").GetComponent<Text>().text);

		Game.Tap("skipButton");
		Game.Wait(0.1f);

		Assert.Equal("Title", Engine.SceneName);
		Assert.True(Game.Get<GameData>("GameData").openingFlg);
	}

	[Fact]
	public void EndingPlaysItsLinesSavesEndingFlgAndEndsOnTitle()
	{
		Game.Start("Ending");
		string save = Game.SaveFolder;
		Game.Wait(0.1f);
		Assert.False(Game.Get<GameData>("GameData").endingFlg);
		// The music is started here so the last check shows the Ending stops the music it
		// inherits.
		SoundManager.Instance.PlayBGM(SoundManager.ENUM_BGM.BOSS, 1f, true);  // the last boss's music goes on into the Ending

		var (lines, phases) = PlayStory("endingText");

		var data = Resources.Load<EndingStoryData>("EndingStoryData").sheets[0].list;
		Assert.Equal(data.Select(p => p.Text_en), lines);
		Assert.Equal(new[] { "EdPh1Set(Clone)", "EdPh2Set(Clone)", "EdPh3Set(Clone)" }, phases);
		Assert.Equal("Title", Engine.SceneName);
		Assert.False(SoundManager.Instance.bgmSource.isPlaying);

		// saved: a fresh start on the same save folder reads it back
		Game.Start("Opening", saveFolder: save);
		Game.Wait(0.1f);
		Assert.True(Game.Get<GameData>("GameData").endingFlg);
	}
}
