/*
 * Plays the opening story once and then loads the title scene. Start makes sure a GameData and a
 * SoundManager exist, and goes straight to SkipOpening if GameData.openingFlg is already set.
 * Otherwise the Opening coroutine runs three phases in order. Each phase spawns a phase prefab,
 * fades it in, shows story lines through ViewStoryString and fades it out. All phases share the
 * step field, so together they read entries 0 to 9 of the first sheet.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OpeningManager : MonoBehaviour
{
	private GameData gameData;

	public OpeningStoryData openingData;

	public GameObject gameDataPref;
	public GameObject soundManagerPref;

    public Text openingText;
    public Transform imgFieldTransform;
    public GameObject imgPhase1Objec;
	public GameObject imgPhase2Objec;
	public GameObject imgPhase3Objec;
    public GameObject skipButton;

	private static Color COLOR_NONE = new Color (1f, 1f, 1f, 0f);
	/// <summary>
	/// Index of the next story entry; each ViewStoryString call reads it and then adds one.
	/// </summary>
	private int step;

	void Start()
	{
		// GameDataの生成
		if (GameObject.FindGameObjectWithTag ("GameData") == null) {
			Instantiate (gameDataPref);
		}

		// SoundManagerの生成
		if (GameObject.FindGameObjectWithTag ("SoundManager") == null) {
			Instantiate (soundManagerPref);
		}

		// Runs after the Instantiate calls, which create their objects at once, so the lookup can
		// find a GameData made just above.
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();

		// Openingを1回以上見たか
		if (gameData.openingFlg == false) {
        	skipButton.SetActive (true);
        	// The text starts fully transparent so that the first FadeText fade-in begins from
        	// nothing.
        	openingText.color = COLOR_NONE;

			SoundManager.Instance.PlayBGM (SoundManager.ENUM_BGM.OPENING, 0.6f, true);

        	StartCoroutine ("Opening");
		} else {
        	SkipOpening ();
		}
	}

	private IEnumerator Opening()
	{
        yield return StartCoroutine ("OpeningPhase1");
        yield return StartCoroutine ("OpeningPhase2");
        yield return StartCoroutine ("OpeningPhase3");
        SkipOpening ();
	}

	private IEnumerator OpeningPhase1()
	{
        Ph1Set ph1 = Instantiate (imgPhase1Objec).GetComponent<Ph1Set> ();
        ph1.FadeIn ();

        yield return new WaitForSeconds (0.5f);

        ph1.StartActionScroll (27f);
        ph1.StartActionScrollFront (21f);

        yield return ViewStoryString ();
        yield return ViewStoryString ();
        yield return ViewStoryString ();
        yield return ViewStoryString ();

        ph1.FadeOut ();

        // The 2-second wait outlasts the 1-second FadeOut, so the phase object is already
        // destroyed when the next phase spawns.
        yield return new WaitForSeconds (2f);
	}

	private IEnumerator OpeningPhase2()
	{
        Ph2Set ph2 = Instantiate (imgPhase2Objec).GetComponent<Ph2Set> ();
        ph2.FadeIn ();

        yield return new WaitForSeconds (0.5f);

		yield return ViewStoryString ();
		yield return ViewStoryString ();

        ph2.FadeOut ();

        yield return new WaitForSeconds (2f);
	}

    private IEnumerator OpeningPhase3()
    {
        Ph3Set ph3 = Instantiate (imgPhase3Objec).GetComponent<Ph3Set> ();
        ph3.FadeIn ();
        ph3.StartActionScroll1 (35f);
        ph3.StartActionScroll2 (50f);

        yield return new WaitForSeconds (0.5f);

        yield return ViewStoryString ();
        yield return ViewStoryString ();
        yield return ViewStoryString ();
        yield return ViewStoryString ();

        ph3.FadeOut ();

        yield return new WaitForSeconds (2f);
    }

	/// <summary>
	/// Fades the text.
	/// </summary>
	private void FadeText(float value)
	{
		openingText.color = new Color (1f, 1f, 1f, value);
	}

	/// <summary>
	/// ストーリー表示
	/// </summary>
	private IEnumerator ViewStoryString()
	{
		// On a Japanese system the Text column is shown; on any other language it falls back to
		// Text_en.
		if (Application.systemLanguage == (SystemLanguage.Japanese)) {
			openingText.text = openingData.sheets[0].list[step].Text;
		} else {
			openingText.text = openingData.sheets[0].list[step].Text_en;
		}

		Hashtable textFadeInHash = new Hashtable ();
		textFadeInHash.Add ("from", 0.0f);
		textFadeInHash.Add ("to", 1.0f);
		textFadeInHash.Add ("time", 1.0f);
		textFadeInHash.Add ("easetype", iTween.EaseType.linear);
		textFadeInHash.Add ("onupdate", "FadeText");

		iTween.ValueTo (gameObject, textFadeInHash);

		// Each entry stays visible for 1 s of fade-in plus its own Time. The 1.5 s wait then
		// covers the 1 s fade-out and a short blank. An entry with Time 3 takes 5.5 s in total.
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (openingData.sheets [0].list [step].Time);

		Hashtable textFadeOutHash = new Hashtable ();
		textFadeOutHash.Add ("to", 0.0f);
		textFadeOutHash.Add ("from", 1.0f);
		textFadeOutHash.Add ("time", 1.0f);
		textFadeOutHash.Add ("easetype", iTween.EaseType.linear);
		textFadeOutHash.Add ("onupdate", "FadeText");

		iTween.ValueTo (gameObject, textFadeOutHash);

		yield return new WaitForSeconds (1.5f);

		// step advances only after all waits, so it points at the entry on screen for the whole
		// call.
		step++;
	}

	public void SkipOpening()
	{
		// Setting the flag makes a later Start on this GameData skip the opening.
		if (gameData.openingFlg == false) {
			gameData.openingFlg = true;
		}

		SoundManager.Instance.StopBGM ();
		SceneManager.LoadScene (Constant.SCENE_TITLE);
	}
}
