/*
 * Plays the ending and returns to the title screen. Start makes sure a GameData object exists,
 * then runs the Ending coroutine, which plays three phases in turn. Each phase spawns its image
 * prefab, fades it in, shows a fixed number of story lines through ViewStoryString, fades out and
 * waits 2 seconds. Lines are read in order from sheets[0].list through step across all phases, so
 * the sheet needs at least 10 rows. At the end the ending is marked as seen and saved.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// エンディング。OpeningManagerと同じく3つのフェーズを順に再生し、最後にTitleへ戻る。
/// </summary>
public class EndingManager : MonoBehaviour
{
	private GameData gameData;

	public EndingStoryData endingData;

	public GameObject gameDataPref;

	public Text endingText;
	public GameObject imgPhase1Objec;
	public GameObject imgPhase2Objec;
	public GameObject imgPhase3Objec;

	private int step;

	void Start()
	{
		// GameDataの生成
		if (GameObject.FindGameObjectWithTag ("GameData") == null) {
			// A new GameData is created only when none exists, which keeps a single persistent
			// instance when the scene is entered from a running game.
			Instantiate (gameDataPref);
		}
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();

		// Starts the text fully transparent so nothing shows before the first fade-in.
		endingText.color = new Color (1f, 1f, 1f, 0f);
		StartCoroutine ("Ending");
	}

	private IEnumerator Ending()
	{
		// Yielding a started coroutine waits for it to finish, so the phases never overlap.
		yield return StartCoroutine ("EndingPhase1");
		yield return StartCoroutine ("EndingPhase2");
		yield return StartCoroutine ("EndingPhase3");

		// エンディングを見たことを保存し、BGMを止めてタイトルへ
		gameData.endingFlg = true;
		gameData.Save ();
		SoundManager.Instance.StopBGM ();
		SceneManager.LoadScene (Constant.SCENE_TITLE);
	}

	// 4 + 2 + 4 行、オープニングと同じ配分
	private IEnumerator EndingPhase1()
	{
		EdPh1Set ph1 = Instantiate (imgPhase1Objec).GetComponent<EdPh1Set> ();
		ph1.FadeIn ();

		yield return new WaitForSeconds (0.5f);

		for (int i = 0; i < 4; i++) {
			// Yielding an IEnumerator runs it as a nested coroutine and waits for it, so lines
			// play one after another.
			yield return ViewStoryString ();
		}

		ph1.FadeOut ();

		yield return new WaitForSeconds (2f);
	}

	private IEnumerator EndingPhase2()
	{
		EdPh2Set ph2 = Instantiate (imgPhase2Objec).GetComponent<EdPh2Set> ();
		ph2.FadeIn ();

		yield return new WaitForSeconds (0.5f);

		for (int i = 0; i < 2; i++) {
			yield return ViewStoryString ();
		}

		ph2.FadeOut ();

		yield return new WaitForSeconds (2f);
	}

	private IEnumerator EndingPhase3()
	{
		EdPh3Set ph3 = Instantiate (imgPhase3Objec).GetComponent<EdPh3Set> ();
		ph3.FadeIn ();
		ph3.StartActionScroll (30f);

		yield return new WaitForSeconds (0.5f);

		for (int i = 0; i < 4; i++) {
			yield return ViewStoryString ();
		}

		ph3.FadeOut ();

		yield return new WaitForSeconds (2f);
	}

	/// <summary>
	/// iTween calls this by name through onupdate with the interpolated alpha on every frame of the
	/// fade.
	/// </summary>
	private void FadeText(float value)
	{
		endingText.color = new Color (1f, 1f, 1f, value);
	}

	/// <summary>
	/// ストーリー表示（フェードイン1秒、Time秒表示、フェードアウト1秒、間0.5秒）
	/// </summary>
	private IEnumerator ViewStoryString()
	{
		// step carries over between phases, so lines run 0 to 3, then 4 to 5, then 6 to 9.
		EndingStoryData.Param param = endingData.sheets[0].list[step];
		// Only a Japanese system language gets Text. Every other language gets Text_en.
		if (Application.systemLanguage == (SystemLanguage.Japanese)) {
			endingText.text = param.Text;
		} else {
			endingText.text = param.Text_en;
		}

		Hashtable textFadeInHash = new Hashtable ();
		textFadeInHash.Add ("from", 0.0f);
		textFadeInHash.Add ("to", 1.0f);
		textFadeInHash.Add ("time", 1.0f);
		textFadeInHash.Add ("easetype", iTween.EaseType.linear);
		textFadeInHash.Add ("onupdate", "FadeText");
		iTween.ValueTo (gameObject, textFadeInHash);

		// The wait covers the 1 second fade-in plus the hold time. Example: Time 3 means 4
		// seconds, and the line then takes 5.5 seconds in total with the last wait.
		yield return new WaitForSeconds (1f + param.Time);

		Hashtable textFadeOutHash = new Hashtable ();
		textFadeOutHash.Add ("from", 1.0f);
		textFadeOutHash.Add ("to", 0.0f);
		textFadeOutHash.Add ("time", 1.0f);
		textFadeOutHash.Add ("easetype", iTween.EaseType.linear);
		textFadeOutHash.Add ("onupdate", "FadeText");
		iTween.ValueTo (gameObject, textFadeOutHash);

		// Covers the 1 second fade-out plus a 0.5 second gap before the next line.
		yield return new WaitForSeconds (1.5f);

		step++;
	}
}
