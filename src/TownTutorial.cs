/*
 * Runs the town-screen tutorial overlay on its own camera and picks a stage from
 * gameData.tutorialFlg. Awake takes the main camera's blur, spawns the tutorial camera and hides
 * the adventure, shop and collection buttons. Start then shows stage 0 with only the adventure
 * button, or the shop stage with only the shop button, or hides the tutorial object when flag 1, 3
 * or 4 is the first unset one. The menu handlers open the same prefabs as TownUIManager and ignore
 * taps while its storyFlg is set. Adventure leads into Tutorial1, and shop into Tutorial3, whose
 * repeated calls walk the shop steps and save flag 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class TownTutorial : MonoBehaviour {

	private GameData gameData;

	private TownUIManager townUIManager;

	private TutorialManager tutorialManager;

	private GameObject townTutorialObj;

	public GameObject tutorialCamera;

	public GameObject statusSetPref;
	public GameObject advMapSetPref;
	public GameObject shopSetPref;
	public GameObject zukanSetPref;
	public GameObject settingSetPref;

	public GameObject btnTown;
	public GameObject btnAdv;
	public GameObject btnShop;
	public GameObject btnCollection;
	public GameObject btnStatus;
	public GameObject btnSetting;

	public GameObject imgLilyMary;
	public GameObject mary;
	public GameObject pointer;
	public GameObject tutorialTextObj;
	public GameObject front;
	public Text tutorialText;
	public Sprite[] tutorialTextSprite;

	public GameObject btnNext;

	/// <summary>
	/// Counts Tutorial3 calls. Values 0 to 3 pick the weapon, talisman, amulet and crystal steps,
	/// and 4 closes the shop tutorial; higher values match no case, but the count keeps rising.
	/// </summary>
	private int shopStepCount = 0;

	private UnityStandardAssets.ImageEffects.BlurOptimized blur;

	private void Awake () {

		// Fetched in Awake so it is ready before Start calls TutorialStart or Tutorial2, which
		// enable it.
		blur = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized> ();
		// The camera is instantiated first so the tag lookup on the next line can find it and the
		// canvas renders through it.
		Instantiate (tutorialCamera);
		GetComponent<Canvas> ().worldCamera = GameObject.FindGameObjectWithTag ("TutorialCamera").GetComponent<Camera>();
		// Start later reveals only the one button the current stage points at.
		OffAllButton ();
	}

	// Use this for initialization
	void Start () {

		townUIManager = GameObject.FindGameObjectWithTag ("TownCanvas").GetComponent<TownUIManager> ();
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
		tutorialManager = GameObject.FindGameObjectWithTag ("TutorialManager").GetComponent<TutorialManager> ();
		townTutorialObj = GameObject.FindGameObjectWithTag ("TownTutorial");
		btnNext.SetActive (false);

		// チュートリアル0が完了していない
		if (!gameData.tutorialFlg [0]) {

			// チュートリアル0を開始
			TutorialStart();

			btnAdv.SetActive (true);
		}
		// チュートリアル0が完了、チュートリアル1が完了していない
		// (冒険地図をタップして冒険中に戻ったとき、Townに戻ったとき通過)
		else if (!gameData.tutorialFlg [1]) {

			// チュートリアルオブジェクトを非表示
			townTutorialObj.SetActive (false);
		}
		// チュートリアル1が完了、チュートリアル2が完了していない
		else if (!gameData.tutorialFlg [2]) {

			// チュートリアル2を開始
			Tutorial2();

			btnShop.SetActive (true);
		}
		// チュートリアル2が完了、チュートリアル3が完了していない
		else if(!gameData.tutorialFlg[3]){

			// 無し

			townTutorialObj.SetActive (false);
		}
		// チュートリアル3が完了、チュートリアル4が完了していない
		else if (!gameData.tutorialFlg [4]) {

			// 無し
			townTutorialObj.SetActive (false);
		}
	}

	/// <summary>
	/// Stage-0 layout. It blurs the scene, places Mary, the text box and the pointer from the
	/// TUTORIAL0 constants, fires the pointer's "Adv" trigger and uses text-box sprite 1, so
	/// tutorialTextSprite needs at least two entries.
	/// </summary>
	public void TutorialStart() {

		blur.enabled = true;

		mary.transform.localPosition = new Vector3 (Constant.TUTORIAL0_MARY_POS_X, Constant.TUTORIAL0_MARY_POS_Y, 0f);
		mary.transform.localScale = new Vector3 (Constant.TUTORIAL0_MARY_SCALE_X, Constant.TUTORIAL0_MARY_SCALE_Y, 0f);
		tutorialTextObj.transform.localPosition = new Vector3 (Constant.TUTORIAL0_TEXTBOX_POS_X, Constant.TUTORIAL0_TEXTBOX_POS_Y, 0f);
		pointer.transform.localPosition = new Vector3 (Constant.TUTORIAL0_POINTER_POS_X, Constant.TUTORIAL0_POINTER_POS_Y, 0f);
		pointer.GetComponent<Animator> ().SetTrigger ("Adv");
		tutorialTextObj.GetComponent<Image> ().sprite = tutorialTextSprite [1];

		// jaならば
		if (Application.systemLanguage == SystemLanguage.Japanese) {

			// A Japanese system language gets the _JA text, and every other language falls back to
			// _EN; each step below uses the same rule.
			tutorialText.text = Constant.TUTORIAL0_TEXT_JA;
		} 
		else {

			tutorialText.text = Constant.TUTORIAL0_TEXT_EN;
		}

	}


	/// <summary>
	/// Called only from SelectAdventure while tutorialFlg[0] is unset, over the map just opened. It
	/// points at "Map", uses sprite 0 and sets no flag itself.
	/// </summary>
	private void Tutorial1() {

		blur.enabled = true;

		mary.transform.localPosition = new Vector3 (Constant.TUTORIAL1_MARY_POS_X, Constant.TUTORIAL1_MARY_POS_Y, 0f);
		mary.transform.localScale = new Vector3 (Constant.TUTORIAL1_MARY_SCALE_X, Constant.TUTORIAL1_MARY_SCALE_Y, 0f);
		tutorialTextObj.transform.localPosition = new Vector3 (Constant.TUTORIAL1_TEXTBOX_POS_X, Constant.TUTORIAL1_TEXTBOX_POS_Y, 0f);
		pointer.transform.localPosition = new Vector3 (Constant.TUTORIAL1_POINTER_POS_X, Constant.TUTORIAL1_POINTER_POS_Y, 0f);
		pointer.GetComponent<Animator> ().SetTrigger ("Map");
		tutorialTextObj.GetComponent<Image> ().sprite = tutorialTextSprite [0];

		// jaならば
		if (Application.systemLanguage == SystemLanguage.Japanese) {

			tutorialText.text = Constant.TUTORIAL1_TEXT_JA;
		} 
		else {

			tutorialText.text = Constant.TUTORIAL1_TEXT_EN;
		}
	}

	/// <summary>
	/// Shop-stage layout from the TUTORIAL2 constants with the "Shop" trigger. Start calls it when
	/// flags 0 and 1 are set and flag 2 is not.
	/// </summary>
	public void Tutorial2() {

		blur.enabled = true;

		mary.transform.localPosition = new Vector3 (Constant.TUTORIAL2_MARY_POS_X, Constant.TUTORIAL2_MARY_POS_Y, 0f);
		mary.transform.localScale = new Vector3 (Constant.TUTORIAL2_MARY_SCALE_X, Constant.TUTORIAL2_MARY_SCALE_Y, 0f);
		tutorialTextObj.transform.localPosition = new Vector3 (Constant.TUTORIAL2_TEXTBOX_POS_X, Constant.TUTORIAL2_TEXTBOX_POS_Y, 0f);
		pointer.transform.localPosition = new Vector3 (Constant.TUTORIAL2_POINTER_POS_X, Constant.TUTORIAL2_POINTER_POS_Y, 0f);
		pointer.GetComponent<Animator> ().SetTrigger ("Shop");
		tutorialTextObj.GetComponent<Image> ().sprite = tutorialTextSprite [1];

		// jaならば
		if (Application.systemLanguage == SystemLanguage.Japanese) {

			tutorialText.text = Constant.TUTORIAL2_TEXT_JA;
		} 
		else {

			tutorialText.text = Constant.TUTORIAL2_TEXT_EN;
		}
	}

	/// <summary>
	/// Each call shows one shop step. It shows Next, hides the town button, reuses the TUTORIAL2
	/// positions and leaves the blur off as SelectShop set it.
	/// </summary>
	public void Tutorial3() {

		btnNext.SetActive (true);
		btnTown.SetActive (false);

		mary.transform.localPosition = new Vector3 (Constant.TUTORIAL2_MARY_POS_X, Constant.TUTORIAL2_MARY_POS_Y, 0f);
		mary.transform.localScale = new Vector3 (Constant.TUTORIAL2_MARY_SCALE_X, Constant.TUTORIAL2_MARY_SCALE_Y, 0f);
		tutorialTextObj.transform.localPosition = new Vector3 (Constant.TUTORIAL2_TEXTBOX_POS_X, Constant.TUTORIAL2_TEXTBOX_POS_Y, 0f);
		pointer.transform.localPosition = new Vector3 (Constant.TUTORIAL2_POINTER_POS_X, Constant.TUTORIAL2_POINTER_POS_Y, 0f);

		// 装備のとき
		switch (shopStepCount) {

		case 0:
			pointer.GetComponent<Animator> ().SetTrigger ("Weapon");
			tutorialTextObj.GetComponent<Image> ().sprite = tutorialTextSprite [1];

			// jaならば
			if (Application.systemLanguage == SystemLanguage.Japanese) {

				tutorialText.text = Constant.TUTORIAL3_TEXT_JA;
			} 
			else {

				tutorialText.text = Constant.TUTORIAL3_TEXT_EN;
			}
			break;

			// お札のとき
		case 1:
			pointer.GetComponent<Animator> ().SetTrigger ("Talisman");
			tutorialTextObj.GetComponent<Image> ().sprite = tutorialTextSprite [1];

			// jaならば
			if (Application.systemLanguage == SystemLanguage.Japanese) {

				tutorialText.text = Constant.TUTORIAL4_TEXT_JA;
			} 
			else {

				tutorialText.text = Constant.TUTORIAL4_TEXT_EN;
			}
			break;

		case 2:
			pointer.GetComponent<Animator> ().SetTrigger ("Amulet");
			tutorialTextObj.GetComponent<Image> ().sprite = tutorialTextSprite [1];

			// jaならば
			if (Application.systemLanguage == SystemLanguage.Japanese) {

				tutorialText.text = Constant.TUTORIAL5_TEXT_JA;
			} 
			else {

				tutorialText.text = Constant.TUTORIAL5_TEXT_EN;
			}
			break;

		case 3:
			pointer.GetComponent<Animator> ().SetTrigger ("Crystal");
			tutorialTextObj.GetComponent<Image> ().sprite = tutorialTextSprite [1];

			// jaならば
			if (Application.systemLanguage == SystemLanguage.Japanese) {

				tutorialText.text = Constant.TUTORIAL6_TEXT_JA;
			} 
			else {

				tutorialText.text = Constant.TUTORIAL6_TEXT_EN;
			}
			break;


		// The fifth call hides the tutorial object, marks tutorialFlg[2] and saves, so Start skips
		// the shop stage after that.
		case 4:
			// ショップチュートリアル終了
			townTutorialObj.SetActive (false);
			gameData.tutorialFlg [2] = true;
			gameData.Save ();
			break;
		}

		// For example, the first call shows the weapon step and leaves the count at 1, the fourth
		// shows the crystal step, and the fifth finishes.
		++shopStepCount;

	}

	/// <summary>
	/// The select sound plays even when the tap is then ignored during a story.
	/// </summary>
	public void SelectStatus(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (townUIManager.storyFlg) {

			return;
		}

		Instantiate (statusSetPref);
	}

	public void SelectAdventure(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (townUIManager.storyFlg) {

			return;
		}

		// While tutorialFlg[0] is unset, the stage-1 pointer is laid over the map opened here.
		Instantiate (advMapSetPref);

		// チュートリアル0が完了していない
		if (!gameData.tutorialFlg [0]) {

			// チュートリアル1を開始
			Tutorial1();
		}
	}

	/// <summary>
	/// Tutorial3 runs only while flag 1 is set and flag 2 is not, so each shop opening in that
	/// window advances shopStepCount by one.
	/// </summary>
	public void SelectShop(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (townUIManager.storyFlg) {

			return;
		}

		Instantiate (shopSetPref);

		// Tutorial3 does not turn the blur back on.
		blur.enabled = false;

		// チュートリアル2開始
		if (gameData.tutorialFlg [1] && !gameData.tutorialFlg [2]) {

			// チュートリアル3を開始
			Tutorial3();
		}
	}

	public void SelectZukan(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (townUIManager.storyFlg) {

			return;
		}

		Instantiate (zukanSetPref);
	}

	public void SelectSetting(){

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SELECT, 1f);

		// ストーリー中はボタンを無効
		if (townUIManager.storyFlg) {

			return;
		}

		Instantiate (settingSetPref);
	}

	/// <summary>
	/// Hides the three buttons the tutorial reveals one at a time; the status and setting buttons
	/// are left as they are.
	/// </summary>
	private void OffAllButton() {
		btnAdv.SetActive (false);
		btnShop.SetActive (false);
		btnCollection.SetActive (false);
	}

}
