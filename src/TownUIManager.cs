/*
 * Sets up the town scene and its menu. Awake limits the frame rate, creates GameData, SoundManager
 * and, while tutorialFlg[4] is unset, TutorialManager when no tagged instance exists. It then
 * starts the town music, saves and shows a banner if an ad object is present. StartStory and
 * EndStory switch storyFlg, which the menu handlers here and in TownTutorial check to ignore taps,
 * and they swap camera depth and tutorial canvas visibility. Click_Share runs a coroutine that
 * captures the screen and shares it with a random message.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TownUIManager : MonoBehaviour {

	private GameData gameData;
	private AdfurikunUtility adfuri;

	public GameObject tutorialManagerPref;
	public GameObject statusSetPref;
	public GameObject advMapSetPref;
	public GameObject shopSetPref;
	public GameObject gameDataPref;
	public GameObject soundManagerPref;
	public GameObject zukanSetPref;
	public GameObject settingSetPref;
	public GameObject adfuriPref;

	public Camera mainCamera;

	// ストーリー中はボタンのタップを無効にするフラグ
	public bool storyFlg = false;

	// シェア時のメッセージ
	private readonly string[] shareMsgs = {
		"【リリーさんバトる！】リリーさん、バトってますよ？#リリーさんバトる！",
		"【リリーさんバトる！】リリーさんと一緒にバトりまくりませんか？#リリーさんバトる！",
		"【リリーさんバトる！】リリーさんとマリーさん、どちらがお好み？#リリーさんバトる！",
		"【リリーさんバトる！】リリーさんとグルグルしよう！#リリーさんバトる！",
		"【リリーさんバトる！】リリーさんとGO！#リリーさんバトる！"
	};
	private string shareURL = "www.game-studio.example/share/";

	private void Awake() {

		// Vsync is turned off because Unity ignores targetFrameRate while vsync is on, so the cap
		// of 20 would have no effect.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 20;

		// GameDataがいないなら生成
		if (!GameObject.FindGameObjectWithTag ("GameData")) {
			// This must happen before the GameData lookup below, or that lookup would find nothing
			// and throw.
			Instantiate (gameDataPref);
		}
		// SoundManagerがいないなら生成
		if (!GameObject.FindGameObjectWithTag ("SoundManager")) {
			Instantiate (soundManagerPref);
		}
		// サウンド再生
		SoundManager.Instance.PlayBGM (SoundManager.ENUM_BGM.TOWN, 0.6f, true);

		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();

		// チュートリアルが完了状態ではない
		if (!gameData.tutorialFlg[4]) {

			// TutorialManagerがいないなら生成
			if (!GameObject.FindGameObjectWithTag ("TutorialManager")) {
				// Once tutorialFlg[4] is set, no TutorialManager is created in town.
				Instantiate (tutorialManagerPref);
			}
		}
		gameData.Save ();


		// 広告系
		if (GameObject.FindGameObjectWithTag ("Adfurikun")) {

			adfuri = GameObject.FindGameObjectWithTag ("Adfurikun").GetComponent<AdfurikunUtility> ();

			adfuri.showBannerAd (0);
		}
	}

	void Start () {

		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Town");
		}
		GameObject.FindGameObjectWithTag ("Story").GetComponent<StoryManager> ().GoStory (0);
	}

	// ストーリー開始処理
	public void StartStory(){
		
		// チュートリアルキャンバスを非表示
		if (GameObject.FindGameObjectWithTag ("TownTutorial")) {
			GameObject.FindGameObjectWithTag ("TownTutorial").GetComponent<Canvas> ().enabled = false;
		}

		// ストーリーキャンバスのカメラの優先度を上げる
		mainCamera.depth = -5f;

		// While true, every Select handler plays its sound and returns without opening a window.
		storyFlg = true;
	}

	// ストーリー終了処理
	public void EndStory(){

		// チュートリアルキャンバスを表示
		if (GameObject.FindGameObjectWithTag ("TownTutorial")) {
			GameObject.FindGameObjectWithTag ("TownTutorial").GetComponent<Canvas> ().enabled = true;
		}

		// ストーリーキャンバスのカメラの優先度を下げる
		mainCamera.depth = 1;

		storyFlg = false;
	}

	public void SelectStatus(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (storyFlg) {

			return;
		}

		Instantiate (statusSetPref);
	}

	public void SelectAdventure(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (storyFlg) {

			return;
		}

		Instantiate (advMapSetPref);
	}

	public void SelectShop(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (storyFlg) {

			return;
		}

		Instantiate (shopSetPref);
	}

	public void SelectZukan(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (storyFlg) {

			return;
		}

		Instantiate (zukanSetPref);
	}

	public void SelectSetting(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (storyFlg) {

			return;
		}

		Instantiate (settingSetPref);
	}

	// 呼び出し元：Clickイベントトリガー
	public void Click_Share() {
		
		// The coroutine is started by name, so the string must match ShareProcess exactly.
		StartCoroutine ("ShareProcess");
	}

	private IEnumerator ShareProcess() {

		// SE
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		string msg = string.Empty;
		string path = string.Empty;

		// CaptureScreenshotの用意
		Application.CaptureScreenshot("image.png");
		// The screenshot is written after the frame ends, so the half-second wait gives the file
		// time to exist before its path is shared.
		yield return new WaitForSeconds (0.5f);
		path = Application.persistentDataPath + "/image.png";

		// Random.Range with ints excludes the upper bound, so the result is 0 to 4 for the five
		// messages.
		msg = shareMsgs [Random.Range (0, shareMsgs.Length)];

		SocialConnector.Share (msg , shareURL, path);

	}

}
