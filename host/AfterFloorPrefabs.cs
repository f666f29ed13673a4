/*
 * Builds the objects shown once a floor ends: the result window with its item-detail, reward and
 * tutorial windows, the game-over canvas with its continue, error, store-message and revive parts,
 * and the two ad objects. Each builder creates an asset, adds a background Image or renderer and
 * one behaviour, then fills that behaviour's fields with labels, star rows and buttons from
 * AfterUi. Buttons are bound to handlers by method-name strings, which the compiler does not check
 * against Result, GameOver or the window classes. Sub-windows are built up front and kept as
 * fields on their owner, not placed under its root.
 */
using UnityEngine;
using UnityEngine.UI;

// フロアの後: リザルト、ゲームオーバーとコンティニュー、リワード動画の部品
static partial class Scenes
{
	// FloorClearDisplay.resultPref
	public static GameObject ResultPref()
	{
		GameObject root = Engine.Asset("Result");
		root.tag = "Result";
		root.AddComponent<Image>().sprite = new Sprite("ResultWindow");
		// Every field below is set on this one Result component. Each label, star row and button
		// sits directly under root, except the bonus power label, which is a child of the
		// StageRankBonus object.
		Result r = root.AddComponent<Result>();
		r.rankStar = new Sprite("RankStar");

		r.hpDisplay = AfterUi.Label(root, "HpDisplay");
		r.hpPercent = AfterUi.Label(root, "HpPercent");
		// All three star rows share the single rankStar sprite made just above. Stars appends 0 to
		// 2 to the name, so this row is HpRank0, HpRank1 and HpRank2.
		r.hpRankDisplay = AfterUi.Stars(root, "HpRank", r.rankStar);
		r.maxComboDisplay = AfterUi.Label(root, "MaxCombo");
		r.comboRankDisplay = AfterUi.Stars(root, "ComboRank", r.rankStar);
		r.stageRankDisplay = AfterUi.Stars(root, "StageRank", r.rankStar);
		// The bonus badge starts inactive, and its power label is its child, so hiding the badge
		// also hides that label. The field keeps the GameObject rather than the Text.
		r.stageRankBonusDisplay = Engine.Child(root, "StageRankBonus");
		r.stageRankBonusDisplay.AddComponent<Image>().sprite = new Sprite("StageRankBonus");
		r.stageRankBonusDisplay.SetActive(false);
		// Here, and for rankPowerDisplay1 and 2, .gameObject is taken because these fields hold
		// the object and not the Text.
		r.stageRankBonusPowerDisplay = AfterUi.Label(r.stageRankBonusDisplay, "StageRankBonusPower").gameObject;

		r.getExpDisplay = AfterUi.Label(root, "GetExp");
		r.rankBonusTextDisplay1 = AfterUi.Label(root, "RankBonusText1");
		r.rankPowerDisplay1 = AfterUi.Label(root, "RankPower1").gameObject;
		r.bonusExpDisplay = AfterUi.Label(root, "BonusExp");
		r.getGoldDisplay = AfterUi.Label(root, "GetGold");
		r.rankBonusTextDisplay2 = AfterUi.Label(root, "RankBonusText2");
		r.rankPowerDisplay2 = AfterUi.Label(root, "RankPower2").gameObject;
		r.bonusGoldDisplay = AfterUi.Label(root, "BonusGold");

		// Both item pictures start with their Image disabled, so the slots draw nothing until
		// something enables them. The number labels beside them stay enabled.
		r.getItemImage0 = Engine.Child(root, "GetItemImage0").AddComponent<Image>();
		r.getItemImage0.enabled = false;
		r.getItemNumber0 = AfterUi.Label(root, "GetItemNumber0");
		r.getItemImage1 = Engine.Child(root, "GetItemImage1").AddComponent<Image>();
		r.getItemImage1.enabled = false;
		r.getItemNumber1 = AfterUi.Label(root, "GetItemNumber1");
		// 画面全体の透明ボタン: 開いているアイテム詳細ウィンドウを閉じる
		AfterUi.Btn(root, "ItemEffectClose", r, "DestroyItemEffectDisplay", true).GetComponent<Image>().color = new Color(1, 1, 1, 0);
		// Both detail buttons start inactive. Slot 0 calls OnItemEffectDisplay1 and slot 1 calls
		// OnItemEffectDisplay2, so the handler number is one above the slot index.
		r.btnItemEffect0 = AfterUi.Btn(root, "ItemEffect0", r, "OnItemEffectDisplay1", false);
		r.btnItemEffect1 = AfterUi.Btn(root, "ItemEffect1", r, "OnItemEffectDisplay2", false);

		// Retry, town and next are created inactive and are left for Result to show.
		r.btnRetry = AfterUi.Btn(root, "ResultRetry", r, "RetryAction", false);
		r.btnTown = AfterUi.Btn(root, "ResultTown", r, "ReturnTownAction", false);
		r.btnNext = AfterUi.Btn(root, "ResultNext", r, "NextFloorAction", false);

		// These three windows are separate assets held only by field. Nothing here puts them under
		// root.
		r.itemEffectDisplayObj1 = ItemEffectPref();
		r.RewardDisplay = ResultRewardPref();
		r.resultTutorial = ResultTutorialPref();
		return root;
	}

	// 獲得アイテムの詳細ウィンドウ
	static GameObject ItemEffectPref()
	{
		// Holds only the name and effect labels. Its close button is the full-screen transparent
		// button on the result window.
		GameObject root = Engine.Asset("ItemEffectDisplay");
		root.tag = "ItemEffectDisplay";
		root.AddComponent<Image>().sprite = new Sprite("ItemEffectWindow");
		ItemEffectDiplayAction item = root.AddComponent<ItemEffectDiplayAction>();
		item.itemName = AfterUi.Label(root, "ItemName");
		item.itemEffectDisplay = AfterUi.Label(root, "ItemEffect");
		return root;
	}

	// 広告を見てボーナスを得るかの確認（ResultRewardAction）
	static GameObject ResultRewardPref()
	{
		GameObject root = Engine.Asset("ResultRewardDisplay");
		root.tag = "ResultRewardDisplay";
		root.AddComponent<Image>().sprite = new Sprite("ResultRewardWindow");
		ResultRewardAction reward = root.AddComponent<ResultRewardAction>();
		// Localized receives a Japanese and an English prompt, and the choice between them happens
		// inside it. Both answer buttons below start active.
		Localized(AfterUi.Label(root, "RewardText"), "動画を見てマリーボーナスをもらう？", "Watch the video and get the Mary bonus?");
		AfterUi.Btn(root, "RewardYes", reward, "OnYesAction", true);
		AfterUi.Btn(root, "RewardNo", reward, "OnNoAction", true);
		return root;
	}

	/// <summary>
	/// Tutorial window: a text label plus a close button that calls DestroyObj on ResultTutorial.
	/// </summary>
	static GameObject ResultTutorialPref()
	{
		GameObject root = Engine.Asset("ResultTutorial");
		root.AddComponent<Image>().sprite = new Sprite("TutorialWindow");
		ResultTutorial tutorial = root.AddComponent<ResultTutorial>();
		tutorial.text = AfterUi.Label(root, "ResultTutorialText");
		AfterUi.Btn(root, "ResultTutorialClose", tutorial, "DestroyObj", true);
		return root;
	}

	// BattleManager が CallGameOverWindow で出すキャンバス（出すたびに新しく作る）
	public static GameObject GameOverCanvasPref()
	{
		GameObject root = Engine.Asset("GameOverCanvas");
		root.tag = "GameOverCanvas";
		root.AddComponent<Canvas>();
		GameObject window = Engine.Child(root, "GameOver");
		window.tag = "GameOver";
		GameOver gameOver = window.AddComponent<GameOver>();
		gameOver.imgGameOver = Engine.Child(window, "ImgGameOver").AddComponent<Image>();
		gameOver.imgGameOver.sprite = new Sprite("GameOver");
		// The game-over image starts at alpha 0, and the three FadeBtn buttons also start
		// transparent and disabled, so the window first shows nothing.
		gameOver.imgGameOver.color = new Color(1, 1, 1, 0);
		// The out argument writes each caption Text straight into the matching GameOver field.
		// Only the retry and town captions get Localized text here.
		gameOver.btnContinue = AfterUi.FadeBtn(window, "GameOverContinue", gameOver, "OnContinueButton", out gameOver.txtContinue);
		gameOver.btnRetry = AfterUi.FadeBtn(window, "GameOverRetry", gameOver, "RetryAction", out gameOver.txtRetry);
		Localized(gameOver.txtRetry, "リトライ", "Retry");
		gameOver.btnTown = AfterUi.FadeBtn(window, "GameOverTown", gameOver, "ReturnTownAction", out gameOver.txtTown);
		Localized(gameOver.txtTown, "街に戻る", "Town");
		// A new continue window and revive effect are built with every canvas and held by
		// GameOver.
		gameOver.continueDisplay = ContinuePref();
		gameOver.restoredObj = RestoredLightPref();
		return root;
	}

	// コンティニュー確認（REWARD / CRYSTAL は GameOver が作った直後に決める）
	static GameObject ContinuePref()
	{
		GameObject root = Engine.Asset("Continue");
		root.AddComponent<Image>().sprite = new Sprite("ContinueWindow");
		Continue window = root.AddComponent<Continue>();
		window.txtContinue = AfterUi.Label(root, "ContinueText");
		window.txtMary = AfterUi.Label(root, "ContinueMary");
		// The windows form a chain: Continue keeps the error window, and the error window keeps
		// the store message box, each built when its parent is built.
		window.ErrMsgWindow = ContinueErrMsgPref();
		AfterUi.Btn(root, "ContinueYes", window, "OnYesButton", true);
		AfterUi.Btn(root, "ContinueNo", window, "OnNoButton", true);
		return root;
	}

	static GameObject ContinueErrMsgPref()
	{
		GameObject root = Engine.Asset("ContinueErrMsg");
		root.AddComponent<Image>().sprite = new Sprite("ErrMsgWindow");
		ContinueErrMsg msg = root.AddComponent<ContinueErrMsg>();
		msg.text = AfterUi.Label(root, "ErrMsgText");
		msg.itemStoreMsg = ItemStoreMsgBoxPref();
		AfterUi.Btn(root, "ErrMsgStore", msg, "OpenItemStore", true);
		AfterUi.Btn(root, "ErrMsgClose", msg, "DestroyObj", true);
		return root;
	}

	static GameObject ItemStoreMsgBoxPref()
	{
		GameObject root = Engine.Asset("ItemStoreMsgBox");
		root.AddComponent<Image>().sprite = new Sprite("MsgBox");
		ItemStoreMsgBox box = root.AddComponent<ItemStoreMsgBox>();
		box.text = AfterUi.Label(root, "ItemStoreMsgText");
		AfterUi.Btn(root, "ItemStoreMsgClose", box, "DestroyObj", true);
		return root;
	}

	// 復活エフェクト（12コマ）
	static GameObject RestoredLightPref()
	{
		GameObject root = Engine.Asset("RestoredLight");
		root.AddComponent<SpriteRenderer>();
		// Twelve frames named RestoredLight_0 to RestoredLight_11, so each frame's number matches
		// its array index.
		Sprite[] img = new Sprite[12];
		for (int i = 0; i < img.Length; i++)
		{
			img[i] = new Sprite("RestoredLight_" + i);
		}
		root.AddComponent<RestoredLight2ActionNewBehaviourScript>().img = img;
		return root;
	}

	// 広告: バナーとリワード動画を受ける RewardMovieManager、リワード動画の再生役
	public static void AddAdObjects()
	{
		// The ad objects are created directly in the scene rather than as assets. The banner and
		// reward manager share one tagged object, and the movie player gets its own.
		GameObject adfurikun = new GameObject("Adfurikun");
		adfurikun.tag = "Adfurikun";
		adfurikun.AddComponent<AdfurikunUtility>();
		adfurikun.AddComponent<RewardMovieManager>();
		GameObject movie = new GameObject("MovieReward");
		movie.tag = "MovieReward";
		movie.AddComponent<AdfurikunMovieRewardUtility>();
	}
}

/// <summary>
/// Small control builders. Each control is a new child of parent with the given name.
/// </summary>
file static class AfterUi
{
	public static Text Label(GameObject parent, string name)
	{
		return Engine.Child(parent, name).AddComponent<Text>();
	}

	// ランクの星 3 つ（最初は隠れている）
	public static GameObject[] Stars(GameObject parent, string name, Sprite star)
	{
		// Fixed count of three. Children are named name+0 to name+2 (HpRank0, HpRank1, HpRank2)
		// and all start inactive, so no star shows until one is activated.
		GameObject[] stars = new GameObject[3];
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i] = Engine.Child(parent, name + i);
			stars[i].AddComponent<Image>().sprite = star;
			stars[i].SetActive(false);
		}
		return stars;
	}

	/// <summary>
	/// The button's sprite has the same name as the button. method names the handler on target and
	/// is bound with AddPersistent, and active sets the starting state.
	/// </summary>
	public static GameObject Btn(GameObject parent, string name, Object target, string method, bool active)
	{
		GameObject btn = Engine.Child(parent, name);
		btn.AddComponent<Image>().sprite = new Sprite(name);
		btn.AddComponent<Button>().onClick.AddPersistent(target, method);
		btn.SetActive(active);
		return btn;
	}

	// ゲームオーバーのボタン: 透明で押せない状態から GameOver がフェードインして押せるようにする
	public static GameObject FadeBtn(GameObject parent, string name, Object target, string method, out Text text)
	{
		// The button is active but has an alpha 0 image and a disabled Button, so it exists but
		// cannot be seen or clicked. Its caption is a child named name+"Text" (for example
		// GameOverRetryText), also at alpha 0.
		GameObject btn = Btn(parent, name, target, method, true);
		btn.GetComponent<Image>().color = new Color(1, 1, 1, 0);
		btn.GetComponent<Button>().enabled = false;
		text = Label(btn, name + "Text");
		text.color = new Color(1, 1, 1, 0);
		return btn;
	}
}
