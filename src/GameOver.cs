/*
 * Drives the game-over overlay and its three choices: continue, retry or return to town.
 * OnGameOverDisplay fades the title in, which chains to fading the buttons in and then enabling
 * them. Every tween ignores the time scale, so the sequence runs at the same speed whatever
 * Time.timeScale is. Choosing continue opens a window whose type depends on
 * BattleManager.continueFlg; StartContinueAction then disables and fades the buttons and title
 * out, and the title's fade-out ends by spawning restoredObj. ContinueAction1 resumes play, sets
 * continueFlg so any later game over offers the crystal option, and destroys the overlay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
	CharaManager charamanager;
	GameData gameData;
	BattleManager battleManager;

	public Image imgGameOver;
	public GameObject btnContinue;
	public Text txtContinue;
	public GameObject btnRetry;
	public Text txtRetry;
	public GameObject btnTown;
	public Text txtTown;

	public GameObject continueDisplay;
	public GameObject restoredObj;

	private static string txtContinueButton1_JA = "動画を見て\r\nコンティニュー";
	private static string txtContinueButton1_EN = "Watch the video and continue";

	private static string txtContinueButton2_JA = "クリスタルを使って\r\nコンティニュー";
	private static string txtContinueButton2_EN = "Use crystals and continue";

	/// <summary>
	/// The three lookups must come before ChangeContinueText, which reads battleManager; the label
	/// therefore reflects continueFlg as it was when this overlay was created.
	/// </summary>
	void Awake()
    {
		charamanager = GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>();
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
		ChangeContinueText();
    }
	
	public void OnGameOverDisplay()
	{
		Hashtable hash = new Hashtable();
		hash.Add("ignoretimescale", true);
		hash.Add("from", 0f);
		hash.Add("to", 1.0f);
		hash.Add("time", 3.0f);
		hash.Add("onupdate", "FadeInOutGameOver");
		hash.Add("oncomplete", "OnButtonDisplay");
		iTween.ValueTo(gameObject, hash);
	}

	void OnButtonDisplay()
	{
		Hashtable hash = new Hashtable();
		hash.Add("ignoretimescale", true);
		hash.Add("from", 0f);
		hash.Add("to", 1.0f);
		hash.Add("time", 1.0f);
		hash.Add("onupdate", "FadeInOutButton");
		hash.Add("oncomplete", "OnButtonFunction");
		iTween.ValueTo(gameObject, hash);
	}

	/// <summary>
	/// Completion of this fade, not of the button fade, triggers RestoredAction, so restoredObj
	/// appears half a second after StartContinueAction.
	/// </summary>
	void OffGameOverDisplay()
	{
		Hashtable hash = new Hashtable();
		hash.Add("ignoretimescale", true);
		hash.Add("from", 1f);
		hash.Add("to", 0f);
		hash.Add("time", 0.5f);
		hash.Add("onupdate", "FadeInOutGameOver");
		hash.Add("oncomplete", "RestoredAction");
		iTween.ValueTo(gameObject, hash);
	}

	void OffButtonDisplay()
	{
		Hashtable hash = new Hashtable();
		hash.Add("ignoretimescale", true);
		hash.Add("from", 1f);
		hash.Add("to", 0f);
		hash.Add("time", 0.5f);
		hash.Add("onupdate", "FadeInOutButton");
		iTween.ValueTo(gameObject, hash);
	}

	void FadeInOutGameOver(float value)
	{
		imgGameOver.color = new Color(1, 1, 1, value);
	}

	/// <summary>
	/// Button images are forced to white, while each label keeps its own RGB and only takes the new
	/// alpha.
	/// </summary>
	void FadeInOutButton(float value)
	{
		btnContinue.GetComponent<Image>().color = new Color(1, 1, 1, value);
		txtContinue.color = new Color(txtContinue.color.r, txtContinue.color.g, txtContinue.color.b, value);

		btnRetry.GetComponent<Image>().color = new Color(1, 1, 1, value);
		txtRetry.color = new Color(txtRetry.color.r, txtRetry.color.g, txtRetry.color.b, value);

		btnTown.GetComponent<Image>().color = new Color(1, 1, 1, value);
		txtTown.color = new Color(txtTown.color.r, txtTown.color.g, txtTown.color.b, value);
		
	}

	/// <summary>
	/// Buttons become clickable only after the fade-in completes, so nothing can be pressed while
	/// they are still invisible.
	/// </summary>
	void OnButtonFunction()
	{
		btnContinue.GetComponent<Button>().enabled = true;
		btnRetry.GetComponent<Button>().enabled = true;
		btnTown.GetComponent<Button>().enabled = true;
	}

	void OffButtonFunctuin()
	{
		btnContinue.GetComponent<Button>().enabled = false;
		btnRetry.GetComponent<Button>().enabled = false;
		btnTown.GetComponent<Button>().enabled = false;
	}

	void RestoredAction()
	{
		Instantiate(restoredObj);
	}

	public void RetryAction()
	{
		SceneManager.LoadScene(Constant.SCENE_BATTLE);
	}

	/// <summary>
	/// The continue type follows the same flag as ChangeContinueText: a first continue is REWARD,
	/// any later one is CRYSTAL.
	/// </summary>
	public void OnContinueButton()
	{
		Continue script = Instantiate(continueDisplay).GetComponent<Continue>();
		if(battleManager.continueFlg == false)
		{
			script.continue_type = Continue.CONTINUE_TYPE.REWARD;
		}
		else
		{
			script.continue_type = Continue.CONTINUE_TYPE.CRYSTAL;
		}
	}

	public void StartContinueAction()
	{
		OffButtonFunctuin();
		OffButtonDisplay();
		OffGameOverDisplay();
	}

	public void ContinueAction1()
    {
		battleManager.game_status = BattleManager.GAME_STATUS.PLAYING;

		battleManager.continueFlg = true;

		// Restarts tweens on the main camera that were paused when the game ended.
		iTween.Resume(GameObject.FindGameObjectWithTag("MainCamera").gameObject);
		
		charamanager.DefaultPlayer();

		battleManager.SelectBGM();
		charamanager.ChangeContinueInvincibleFlg1();

		WindowDestroy();
	}

	public void ReturnTownAction()
	{
		SceneManager.LoadScene(Constant.SCENE_TOWN);
	}

	public void WindowDestroy()
	{
		Destroy(GameObject.FindGameObjectWithTag("GameOverCanvas").gameObject);
	}

	/// <summary>
	/// Picks the label from two settings: continueFlg chooses video or crystal wording, and the
	/// system language chooses the Japanese or English string.
	/// </summary>
	void ChangeContinueText()
	{
		if (battleManager.continueFlg == false)
		{
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				txtContinue.text = txtContinueButton1_JA;
			}
			else
			{
				txtContinue.text = txtContinueButton1_EN;
			}
		}
		else
		{
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				txtContinue.text = txtContinueButton2_JA;
			}
			else
			{
				txtContinue.text = txtContinueButton2_EN;
			}
		}
	}
}
