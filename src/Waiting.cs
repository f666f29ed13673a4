/*
 * Pre-battle start screen. Awake caches managers, and Start moves the screen to the front window,
 * shows the stage label and blinks the tap-to-start image. StartGame does nothing during story or
 * after the first tap; otherwise it fades in the start image, then StartAction sets the battle to
 * PLAYING and destroys the screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Waiting : MonoBehaviour
{
	private CharaManager charaManager;

	private BattleManager battleManager;

	private BattleUIManager battleUiManager;

	private GameData gameData;

	public Image startImg;

	public Image imgTapToStart;

	public Image imgReady;

	public Text stageText;

	public Sprite btnNonActive;

	public Sprite btnActive;

	private bool startFlg;

	public Waiting()
	{
	}

	private void Awake()
	{
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
		charaManager = GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>();
		battleUiManager = GameObject.Find("Canvas").GetComponent<BattleUIManager>();
	}

	private void Start()
	{
		base.transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform, false);
		// Stage and floor are zero-based, so battleStage 0 and battleFloor 2 display as STAGE 1-3.
		stageText.text = "STAGE " + (gameData.battleStage + 1) + "-" + (gameData.battleFloor + 1);
		Hashtable args = new Hashtable();
		args.Add("ignoretimescale", true);
		args.Add("from", 1f);
		args.Add("to", 0f);
		args.Add("time", 2f);
		// pingPong swings alpha 1 to 0 and back every 2 seconds until the object is destroyed;
		// ignoretimescale keeps it running at time scale zero.
		args.Add("looptype", iTween.LoopType.pingPong);
		args.Add("onupdate", "BlinkTapToStart");
		iTween.ValueTo(base.gameObject, args);
	}

	public void StartGame()
	{
		if (!battleUiManager.storyFlg)
		{
			// startFlg makes repeated taps during the fade start only one tween.
			if (!startFlg)
			{
				startFlg = true;
				imgTapToStart.enabled = false;
				imgReady.enabled = false;
				Hashtable hashtable = new Hashtable();
				hashtable.Add("ignoretimescale", true);
				hashtable.Add("from", 0f);
				hashtable.Add("to", 1f);
				hashtable.Add("time", 1f);
				hashtable.Add("onupdate", "FadeInStart");
				hashtable.Add("oncomplete", "StartAction");
				iTween.ValueTo(base.gameObject, hashtable);
			}
		}
	}

	private void StartAction()
	{
		battleManager.game_status = BattleManager.GAME_STATUS.PLAYING;
		// The dragon is called only when the stage index is 5 and story flag 8 is set.
		if ((gameData.battleStage == 5) && gameData.storyFlg[8])
		{
			battleManager.CallDragonAction();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void BlinkTapToStart(float value)
	{
		imgTapToStart.color = new Color(1f, 1f, 1f, value);
	}

	private void FadeInStart(float value)
	{
		startImg.color = new Color(1f, 1f, 1f, value);
	}
}
