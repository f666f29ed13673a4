/*
 * Builds the Opening, Title and Ending scenes in code. Opening and Ending each get a canvas with
 * an "imgField" child, a manager wired to its story data and game data prefab, and three phase
 * asset objects. Each phase holds background images with a starting alpha and is handed to the
 * manager through the imgPhaseNObjec fields. Opening also gets a sound manager prefab and a hidden
 * skip button, while Ending calls KeepSoundManager first. Title holds only a canvas and one label.
 */
using UnityEngine;
using UnityEngine.UI;

// Opening / Title / Ending: what their scene files and phase prefabs would hold.
static partial class Scenes
{
	public static void Opening()
	{
		GameObject canvas = StoryCanvas ();
		OpeningManager m = new GameObject ("OpeningManager").AddComponent<OpeningManager> ();
		m.openingData = Resources.Load<OpeningStoryData> ("OpeningStoryData");
		m.gameDataPref = GameDataPref ();
		m.soundManagerPref = SoundManagerPref ();
		// Transform.Find searches direct children only, so this depends on StoryCanvas adding
		// "imgField" directly under the canvas.
		m.imgFieldTransform = canvas.transform.Find ("imgField");
		m.openingText = Engine.Child (canvas, "openingText").AddComponent<Text> ();

		// shown by OpeningManager on a first start only
		m.skipButton = Engine.Child (canvas, "skipButton");
		m.skipButton.AddComponent<Image> ();
		// The persistent listener calls SkipOpening on the manager; the button is deactivated two
		// lines below until the manager shows it.
		m.skipButton.AddComponent<Button> ().onClick.AddPersistent (m, "SkipOpening");
		Engine.Child (m.skipButton, "Text").AddComponent<Text> ().text = "SKIP";
		m.skipButton.SetActive (false);

		GameObject ph1 = Engine.Asset ("Ph1Set");
		Ph1Set p1 = ph1.AddComponent<Ph1Set> ();
		p1.ph1Bg = StoryBg (ph1, "ph1Bg", 0f);
		p1.ph1Bg2 = StoryBg (ph1, "ph1Bg2", 1f);  // never faded
		m.imgPhase1Objec = ph1;

		GameObject ph2 = Engine.Asset ("Ph2Set");
		ph2.AddComponent<Ph2Set> ().ph2Bg = StoryBg (ph2, "ph2Bg", 0f);
		m.imgPhase2Objec = ph2;

		GameObject ph3 = Engine.Asset ("Ph3Set");
		// The third opening phase takes its two backgrounds as an array, and both start fully
		// transparent.
		ph3.AddComponent<Ph3Set> ().ph3Bg = new GameObject[] { StoryBg (ph3, "ph3Bg1", 0f), StoryBg (ph3, "ph3Bg2", 0f) };
		m.imgPhase3Objec = ph3;
	}

	public static void Title()
	{
		GameObject canvas = new GameObject ("Canvas");
		canvas.AddComponent<Canvas> ();
		Engine.Child (canvas, "titleText").AddComponent<Text> ().text = "TITLE";
	}

	public static void Ending()
	{
		// Unlike Opening, Ending gets no soundManagerPref and calls KeepSoundManager before
		// building anything.
		KeepSoundManager ();
		GameObject canvas = StoryCanvas ();
		EndingManager m = new GameObject ("EndingManager").AddComponent<EndingManager> ();
		m.endingData = Resources.Load<EndingStoryData> ("EndingStoryData");
		m.gameDataPref = GameDataPref ();
		m.endingText = Engine.Child (canvas, "endingText").AddComponent<Text> ();

		GameObject ph1 = Engine.Asset ("EdPh1Set");
		ph1.AddComponent<EdPh1Set> ().ph1Bg = StoryBg (ph1, "ph1Bg", 0f);
		m.imgPhase1Objec = ph1;

		GameObject ph2 = Engine.Asset ("EdPh2Set");
		ph2.AddComponent<EdPh2Set> ().ph2Bg = StoryBg (ph2, "ph2Bg", 0f);
		m.imgPhase2Objec = ph2;

		GameObject ph3 = Engine.Asset ("EdPh3Set");
		ph3.AddComponent<EdPh3Set> ().ph3Bg = StoryBg (ph3, "ph3Bg", 0f);
		m.imgPhase3Objec = ph3;
	}

	// canvas with the "imgField" the phase sets reparent under
	static GameObject StoryCanvas()
	{
		GameObject canvas = new GameObject ("Canvas");
		canvas.AddComponent<Canvas> ();
		Engine.Child (canvas, "imgField");
		return canvas;
	}

	// a background image of a phase prefab (placeholder sprite named after the prefab part)
	static GameObject StoryBg(GameObject set, string name, float alpha)
	{
		Image img = Engine.Child (set, name).AddComponent<Image> ();
		// The placeholder sprite joins the prefab and part names, so Show prints something like
		// "image Ph1Set_ph1Bg".
		img.sprite = new Sprite (set.name + "_" + name);
		// Only the alpha varies between backgrounds: 0 starts hidden and 1 starts fully drawn.
		img.color = new Color (1f, 1f, 1f, alpha);
		return img.gameObject;
	}
}
