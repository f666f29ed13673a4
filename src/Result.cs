/*
 * Runs the post-battle result screen. On Start it ranks the fight by remaining HP and max combo
 * and takes the better rank as the stage rank. It then multiplies the battle's exp and gold by a
 * rank factor, applies them and any won items to GameData, updates records and saves, all before
 * anything is shown. A chain of coroutines then reveals each section in turn, with iTween value
 * tweens whose callbacks drive the counters and scaling, while a tap takes a skip path that stops
 * the chain and snaps every element to its final state. Start also rolls whether the RewardDisplay
 * prefab appears instead of the buttons, and with passRewardMovieFlg set, EachBonusCalculation and
 * ResultRewardMovieBonusAction1 raise the multiplier and recount the bonus. endFlg is shared by
 * Update and the coroutines: once true, taps are ignored and coroutines stop at their next check.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Result : MonoBehaviour {

	//other scripts
	CharaManager charaManager;
	BattleManager battleManager;
	GameData gameData;

	//remainig hp
	public Text hpDisplay;
	public Text hpPercent;
	public GameObject[] hpRankDisplay;
	/// <summary>
	/// Each DefaultScale field equals the end value of the matching tween (rank icons 0.3, stage
	/// rank 0.5, power labels 1, items 0.8, buttons 1), so the skip paths that set these scales
	/// leave the screen as the finished animation would.
	/// </summary>
	Vector3 hpRankDefaultScale = new Vector3 (0.3f, 0.3f, 1.0f);

	//combo
	public Text maxComboDisplay;
	public GameObject[] comboRankDisplay;
	Vector3 comboRankDefaultScale = new Vector3 (0.3f, 0.3f, 1.0f);

	//stage rank
	public GameObject[] stageRankDisplay;
	public GameObject stageRankBonusDisplay;
	public GameObject stageRankBonusPowerDisplay;
	Vector3 stageRankDefaultScale = new Vector3 (0.5f, 0.5f, 1.0f);
	/// <summary>
	/// The stage bonus label's tween multiplies this x and y by a value falling from 2 to 1, so the
	/// label ends on this size.
	/// </summary>
	Vector3 stageRankBonusDefaultScale = new Vector3 (1.0f, 1.2f, 0.0f);
	public Sprite rankStar;

	//bonus
	public Text getExpDisplay;
	public Text rankBonusTextDisplay1;
	public GameObject rankPowerDisplay1;
	public Text bonusExpDisplay;
	public Text getGoldDisplay;
	public Text rankBonusTextDisplay2;
	public GameObject rankPowerDisplay2;
	public Text bonusGoldDisplay;
	Vector3 rankPowerDefaultScale = new Vector3 (1.0f, 1.0f, 1.0f);

	//get item
	public Image getItemImage0;
	public Text getItemNumber0;
	public Image getItemImage1;
	public Text getItemNumber1;
	public GameObject btnItemEffect0;
	public GameObject btnItemEffect1;

	/// <summary>
	/// Set by GetItemDisplayAction when a slot is filled; ChangeItemEffectEnabled then shows the
	/// detail button only for filled slots.
	/// </summary>
	bool useItemEffectDisplay0 = false;
	bool useItemEffectDisplay1 = false;

	Vector3 itemDefaultScale = new Vector3 (0.8f, 0.8f, 1.0f);

	/// <summary>
	/// Number of the collection sprite shown in each slot, passed as itemNo to the detail window by
	/// OnItemEffectDisplay1 or OnItemEffectDisplay2.
	/// </summary>
	int item0Num = 0;
	int item1Num = 0;

	/// <summary>
	/// Resources path prefix; GetItemDisplayAction appends a number to pick a collection sprite and
	/// stores that same number in item0Num or item1Num.
	/// </summary>
	const string collectionPass = "Collection/Collection_";

	//each button
	public GameObject btnNext;
	public GameObject btnTown;
	public GameObject btnRetry;
	Vector3 buttonDefaultScale = new Vector3 (1.0f, 1.0f, 1.0f);

	//each ratio
	float remainingHp = 0;
	/// <summary>
	/// The calculation fields hold what was granted to gameData, and the display fields hold what
	/// the screen counts up to. calculationGetBonusExp and calculationGetBonusGold must survive
	/// from the first pass, because the reward pass grants only the difference from them.
	/// </summary>
	public float calculationRankPower = 0;
	public int calculationGetBonusExp = 0;
	public int calculationGetBonusGold = 0;
	public int calculationRewardBonusExp = 0;
	public int calculationRewardBonusGold = 0;

	//each display ratio
	public float displayRankPower = 0;
	public int displayGetBonusExp = 0;
	public int displayGetBonusGold = 0;

	//jingle
	public bool levelupJingleFlg = false;

	//item
	int getItemA = 0;
	/// <summary>
	/// Items split between the stage's first and second collection kind. GetItemAction fills them
	/// and GetItemDisplayAction reads the split, so GetItemAction must run first.
	/// </summary>
	int getItemB = 0;
	public GameObject itemEffectDisplayObj1;
	/// <summary>
	/// Last spawned detail window, kept so DestroyItemEffectDisplay can remove it.
	/// </summary>
	GameObject itemEffectDisplayObj2;

	//ResultRewardDisplay prefab
	public GameObject RewardDisplay;

	//coroutine
	Coroutine displayAction;
	/// <summary>
	/// Set by ResultRewardMovieBonusAction1 and stopped by StopDisplayAction2, which Update reaches
	/// only when passRewardMovieFlg is set.
	/// </summary>
	Coroutine rewardMovieBonusAction;

	//status
	BaseStatus baseStatus;

	//string
	string textMaryBonusJP = "マリー\r\nボーナス";
	string textMaryBonusEN = "MARY\r\nBONUS";

	//enum
	public enum REMAINING_HP_RANK{
		/// <summary>
		/// Star counts and stageRank use the underlying ints, so the order C=0, B=1, A=2 must be
		/// kept, and COMBO_RANK must line up with it.
		/// </summary>
		C,
		B,
		A
	}
	public REMAINING_HP_RANK remaining_hp_rank;

	public enum COMBO_RANK{
		C,
		B,
		A
	}
	public COMBO_RANK combo_rank;

	//other
	public int stageRank = 0;

	//ResultTutorial prefab
	public GameObject resultTutorial;

	//flg
	bool rewardFlg = false;
	/// <summary>
	/// Shared by Update and every display coroutine: once true, taps are ignored and the coroutines
	/// return at their next check. It is set by a tap, after the item reveal, and when the buttons
	/// or the reward recount finish.
	/// </summary>
	public bool endFlg = false;
	/// <summary>
	/// Neither flag is set anywhere in this class; Update and EachBonusCalculation read them to
	/// choose between the normal and the reward flow.
	/// </summary>
	public bool passRewardDisplayFlg = false;
	public bool passRewardMovieFlg = false;

	void Awake () {
	}

	void Start () {
		// The int overload excludes the upper bound, so random is 0 to 98, and the reward path
		// needs it to be below Constant.REWARD_PERCENT.
		int random = Random.Range (0, 99);
		if (random < Constant.REWARD_PERCENT) {
			rewardFlg = true;
		}
		// Passing false keeps the object's local layout values instead of its world position when
		// it is placed under the front window.
		transform.SetParent (GameObject.FindGameObjectWithTag ("FrontWindowPlace").transform, false);
		charaManager = GameObject.FindGameObjectWithTag ("Player").GetComponent<CharaManager> ();
		// Disabling the player's CharaManager stops its Update from running during the result
		// screen.
		charaManager.enabled = false;
		battleManager = GameObject.FindGameObjectWithTag ("BattleManager").GetComponent<BattleManager> ();
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
		baseStatus = GameObject.Find ("BaseStatus").GetComponent<BaseStatus> ();
		battleManager.game_status = BattleManager.GAME_STATUS.RESULT;
		// Clearing iTween's list of running tweens drops any left over from the battle before the
		// result tweens begin.
		iTween.tweens.Clear ();
		// The order matters. SaveEachStatus snapshots lv, exp and gold before EachCalculation adds
		// the bonus to gameData, then ReachMaximumAction updates the records, and only then is
		// gameData saved and the reveal started.
		SaveEachStatus ();
		EachCalculation ();
		ReachMaximumAction ();
		gameData.Save ();
		StartEachDisplayAction ();
	}
	void Update () {
		// GetMouseButton is true on every frame the button is held, so endFlg is what keeps a held
		// press from skipping twice. Taps are also ignored while any object tagged
		// ResultRewardDisplay exists.
		if (!GameObject.FindGameObjectWithTag ("ResultRewardDisplay") && 
			Input.GetMouseButton (0) && !endFlg) {
			// Without the reward roll, or before the reward display has been passed, a tap skips
			// the main reveal. After that, a tap skips only once passRewardMovieFlg is set, and
			// then it is the reward recount that gets skipped.
			if (!rewardFlg) {
				endFlg = true;
				StopDisplayAction1 ();
			} else {
				if (!passRewardDisplayFlg) {
					if (!endFlg) {
						endFlg = true;
						StopDisplayAction1 ();
					}
				} else {
					if (passRewardMovieFlg) {
						endFlg = true;
						StopDisplayAction2 ();
					}
				}
			}
		}
	}

	//各ステータスを表示用に保存しておく
	void SaveEachStatus(){
		// Runs before any exp or gold is added, so baseStatus holds the values from before this
		// result's rewards.
		baseStatus.gameClearLv = gameData.lv;
		baseStatus.gameClearNextLv = gameData.nextLv;
		baseStatus.gameClearExp = gameData.exp;
		baseStatus.gameClearGold = gameData.gold;
	}

	//リザルト表示途中で終了させるときに全体を止める処理1
	void StopDisplayAction1(){
		// Stopping the outer coroutine does not stop the nested ones started with StartCoroutine;
		// those end because endFlg is already true when they next check it. iTween.Stop with
		// "value" ends the running ValueTo tweens, so no callback overwrites the snapped values.
		StopCoroutine (displayAction);
		iTween.Stop ("value");
		SkipAction1 ();
	}
	//リザルト表示途中で終了させるときに全体を止める処理2
	void StopDisplayAction2(){
		// Assumes ResultRewardMovieBonusAction1 has already started rewardMovieBonusAction.
		StopCoroutine (rewardMovieBonusAction);
		iTween.Stop ("value");
		SkipAction2 ();
	}
		
	//各リザルトの評価計算
	void EachCalculation(){
		// Multiplying by 1.0f forces float division; with ints, any hp below maxHp would give 0.
		// The ratio becomes a whole percent, rounded up under 0.01 and down otherwise. For
		// example, 1/2000 and 5/1000 give 1, and 799/1000 gives 79 (rank B).
		remainingHp = charaManager.hp * 1.0f / charaManager.maxHp;
		if (remainingHp < 0.01f) {
			remainingHp = Mathf.CeilToInt (remainingHp * 100);
		} else {
			remainingHp = Mathf.FloorToInt (remainingHp * 100);
		}
		// The thresholds apply to the whole percent: 80 or more is A, 50 to 79 is B and below 50
		// is C.
		if (remainingHp >= 80) {
			remaining_hp_rank = REMAINING_HP_RANK.A;
		} else if (remainingHp >= 50) {
			remaining_hp_rank = REMAINING_HP_RANK.B;
		} else {
			remaining_hp_rank = REMAINING_HP_RANK.C;
		}
		// With comboBonusNumber 20, a max combo of 30 or more gives A, 20 to 29 gives B and below
		// 20 gives C.
		if (battleManager.maxcombo >= battleManager.comboBonusNumber * 1.5f) {
			combo_rank = COMBO_RANK.A;
		} else if (battleManager.maxcombo >= battleManager.comboBonusNumber) {
			combo_rank = COMBO_RANK.B;
		} else {
			combo_rank = COMBO_RANK.C;
		}

		//最終的にどちらのランクを採用するか決める
		if ((int)remaining_hp_rank >= (int)combo_rank) {
			// The stage rank is the better of the two ranks as an int from 0 to 2; HP rank B with
			// combo rank A gives 2.
			stageRank = (int)remaining_hp_rank;
		} else {
			stageRank = (int)combo_rank;
		}

		//ステージランクの保存
		if (gameData.eachStageRank [gameData.battleStage, gameData.battleFloor] < stageRank + 1) {
			// Stored one higher than stageRank (1 to 3) and only ever raised, so a weaker replay
			// keeps the best result for that stage and floor.
			gameData.eachStageRank [gameData.battleStage, gameData.battleFloor] = stageRank + 1;
		}
			
		//ステージランク計算
		EachBonusCalculation ();

		//アイテム獲得
		GetItemAction ();
	}

	//ボーナスの計算
	public void EachBonusCalculation(){
		// Maps stageRank 2, 1 and 0 to multipliers 2, 1.5 and 1; any other value keeps the
		// previous calculationRankPower, which starts at 0.
		switch (stageRank) {
		case 2:
			calculationRankPower = 2f;
			break;
		case 1:
			calculationRankPower = 1.5f;
			break;
		case 0:
			calculationRankPower = 1f;
			break;
		default:
			break;
		}

		//通常リザルト表示
		if (!passRewardMovieFlg) {
			// The product is floored, so getExp 75 at rank B gives floor(112.5) = 112. These
			// amounts go into gameData here, before any display, and the display fields are copies
			// used only by the counters.
			calculationGetBonusExp = Mathf.FloorToInt (battleManager.getExp * calculationRankPower);
			calculationGetBonusGold = Mathf.FloorToInt (battleManager.getGold * calculationRankPower);

			//ステータスに計算したリザルトボーナスを保存
			GetExpAction (calculationGetBonusExp);
			GetGoldAction (calculationGetBonusGold);
			displayRankPower = calculationRankPower;
			displayGetBonusExp = calculationGetBonusExp;
			displayGetBonusGold = calculationGetBonusGold;
		} else {
			//リザルトボーナス倍率アップ表示
			calculationRewardBonusExp = 
				Mathf.FloorToInt (battleManager.getExp * (calculationRankPower * Constant.REWARD_POWER));

			calculationRewardBonusGold = 
				Mathf.FloorToInt (battleManager.getGold * (calculationRankPower * Constant.REWARD_POWER));


			// Only the difference from the first pass is granted, because that pass already added
			// calculationGetBonusExp and calculationGetBonusGold. If the first pass gave 112 and
			// the raised total is 225, 113 more is added. This relies on the calculation fields
			// from the first call still being set.
			GetExpAction (calculationRewardBonusExp - calculationGetBonusExp);
			GetGoldAction (calculationRewardBonusGold - calculationGetBonusGold);
			// The display fields now hold the raised multiplier and the full totals, which
			// ResultRewardMovieBonusAction2 counts up to.
			displayRankPower = calculationRankPower * Constant.REWARD_POWER;
			displayGetBonusExp = calculationRewardBonusExp;
			displayGetBonusGold = calculationRewardBonusGold;
		}
	}

	//アイテム獲得
	void GetItemAction(){
		// Nothing is granted or shown when getItem is zero or negative.
		if (battleManager.getItem > 0) {

			//レギュラーステージ以外は２種類目を得る確率もある
			switch (gameData.battleStage) {
			case 0:
			case 5:
				getItemA = battleManager.getItem;
				break;
			case 1:
			case 2:
			case 3:
			case 4:
				// On stages 1 to 4 each item is a coin flip, since Random.Range(0, 2) returns 0 or
				// 1, so 5 items might split 3 and 2. Stages 0 and 5 give every item to the first
				// kind.
				for (int i = 0; i < battleManager.getItem; i++) {
					int random = Random.Range (0, 2);
					if (random == 0) {
						getItemA++;
					} else {
						getItemB++;
					}
				}
				break;
			default:
				break;
			}

			//アイテムの保存
			switch (gameData.battleStage) {
			case 0:
				gameData.collectionBuyPrice += getItemA;
				// Every collection counter is capped at 100 after the addition, so any gain past
				// the cap is dropped.
				if (gameData.collectionBuyPrice > 100) {
					gameData.collectionBuyPrice = 100;
				}

				break;
			case 1:
				gameData.collectionHp += getItemA;
				if (gameData.collectionHp > 100) {
					gameData.collectionHp = 100;
				}

				gameData.collectionItem += getItemB;
				if (gameData.collectionItem > 100) {
					gameData.collectionItem = 100;
				}
				break;
			case 2:
				gameData.collectionSp += getItemA;
				if (gameData.collectionSp > 100) {
					gameData.collectionSp = 100;
				}

				gameData.collectionSpReg += getItemB;
				if (gameData.collectionSpReg > 100) {
					gameData.collectionSpReg = 100;
				}
				break;
			case 3:
				gameData.collectionExp += getItemA;
				if (gameData.collectionExp > 100) {
					gameData.collectionExp = 100;
				}

				gameData.collectionGold += getItemB;
				if (gameData.collectionGold > 100) {
					gameData.collectionGold = 100;
				}
				break;
			case 4:
				gameData.collectionSaAtk += getItemA;
				if (gameData.collectionSaAtk > 100) {
					gameData.collectionSaAtk = 100;
				}

				gameData.collectionSaCha += getItemB;
				if (gameData.collectionSaCha > 100) {
					gameData.collectionSaCha = 100;
				}
				break;
			case 5:
				gameData.collectionAtk += getItemA;
				if (gameData.collectionAtk > 100) {
					gameData.collectionAtk = 100;
				}
				break;
			default:
				break;
			}
		}
	}

	//各リザルトの表示
	public void StartEachDisplayAction(){
		// This coroutine and its nested ones are started by name, so renaming any of those methods
		// breaks the chain without a compile error. The handle is kept so StopDisplayAction1 can
		// stop it.
		displayAction = StartCoroutine ("EachDisplayAction");
	}
	IEnumerator EachDisplayAction(){
		// Each step is awaited, so the sections reveal strictly in order, and the item section
		// runs only if items were won.
		yield return new WaitForSeconds (0.5f);
		yield return StartCoroutine ("DisplayRemainingHpRankAction");
		yield return StartCoroutine ("DisplayComboRankAction");
		yield return StartCoroutine ("DisplayStageRankAction");
		yield return StartCoroutine ("DisplayBonusExpAction");
		yield return StartCoroutine ("DisplayBonusGoldAction");
		if (battleManager.getItem > 0) {
			yield return StartCoroutine ("DisplayGetItemAction");
		}
		// Without the reward roll the buttons come next. With it, the RewardDisplay prefab is
		// spawned instead, and the buttons wait for ButtonEndingAction1 or
		// AfterResultRewardActionForSkip.
		if (!rewardFlg) {
			yield return StartCoroutine ("DisplayEachButtonAction");
			yield return StartCoroutine ("EndingAction");
		} else {
			Instantiate (RewardDisplay);
		}
	}

	//残りHPの表示
	IEnumerator DisplayRemainingHpRankAction(){
		// The endFlg checks after each wait let a tap cut the reveal short, because stopping the
		// parent coroutine leaves this one running.
		if (endFlg)
			yield break;

		hpDisplay.text = charaManager.hp + "/" + charaManager.maxHp + " = ";
		yield return new WaitForSeconds (0.2f);

		if (endFlg)
			yield break;

		// The onupdate and oncomplete strings name methods on this object that iTween calls by
		// name, so they must match the handler names exactly.
		Hashtable countHpPer = new Hashtable ();
		countHpPer.Add ("from", 0f);
		countHpPer.Add ("to", remainingHp);
		countHpPer.Add ("time", 0.5f);
		countHpPer.Add ("onupdate", "CountRemaingHpPercent");
		iTween.ValueTo (gameObject, countHpPer);

		if (endFlg)
			yield break;

		yield return new WaitForSeconds (0.7f);

		if (endFlg)
			yield break;
		
		// One icon always shows and one more appears per rank step, so C shows one icon, B two and
		// A three.
		hpRankDisplay [0].SetActive (true);
		if (remaining_hp_rank > REMAINING_HP_RANK.C) {
			hpRankDisplay [1].SetActive (true);
		}
		if (remaining_hp_rank > REMAINING_HP_RANK.B) {
			hpRankDisplay [2].SetActive (true);
		}

		// Shrinks the icons from 0.9 to 0.3, the same scale the skip path sets.
		Hashtable rankAction = new Hashtable ();
		rankAction.Add ("from", 0.9f);
		rankAction.Add ("to", 0.3f);
		rankAction.Add ("time", 0.5f);
		rankAction.Add ("onupdate", "RemaingHpRackAction");
		iTween.ValueTo (gameObject, rankAction);
		yield return new WaitForSeconds (0.5f);
	}
	void CountRemaingHpPercent(int value){
		hpPercent.text = value + "%：";
	}
	void RemaingHpRackAction(float value){
		hpRankDisplay[0].transform.localScale = new Vector3 (value, value, 1);
		hpRankDisplay[1].transform.localScale = new Vector3 (value, value, 1);
		hpRankDisplay[2].transform.localScale = new Vector3 (value, value, 1);
	}

	//コンボ数の表示
	IEnumerator DisplayComboRankAction(){
		if (endFlg)
			yield break;	

		yield return new WaitForSeconds (0.2f);

		if (endFlg)
			yield break;	

		Hashtable countCombo = new Hashtable ();
		countCombo.Add ("from", 0f);
		countCombo.Add ("to", battleManager.maxcombo);
		countCombo.Add ("time", 0.5f);
		countCombo.Add ("onupdate", "CountCombo");
		iTween.ValueTo (gameObject, countCombo);

		yield return new WaitForSeconds (0.7f);

		if (endFlg)
			yield break;	

		comboRankDisplay [0].SetActive (true);
		if (combo_rank > COMBO_RANK.C) {
			comboRankDisplay [1].SetActive (true);
		}
		if (combo_rank > COMBO_RANK.B) {
			comboRankDisplay [2].SetActive (true);
		}
		Hashtable rankAction = new Hashtable ();
		rankAction.Add ("from", 0.9f);
		rankAction.Add ("to", 0.3f);
		rankAction.Add ("time", 0.5f);
		rankAction.Add ("onupdate", "ComboRankAction");
		iTween.ValueTo (gameObject, rankAction);
		yield return new WaitForSeconds (0.5f);
	}
	void CountCombo(int value){
		maxComboDisplay.text = value + "：";
	}
	void ComboRankAction(float value){
		comboRankDisplay[0].transform.localScale = new Vector3 (value, value, 1);
		comboRankDisplay[1].transform.localScale = new Vector3 (value, value, 1);
		comboRankDisplay[2].transform.localScale = new Vector3 (value, value, 1);
	}

	//ステージランクの表示
	IEnumerator DisplayStageRankAction(){
		if (endFlg)
			yield break;

		yield return new WaitForSeconds (0.5f);

		if (endFlg)
			yield break;

		stageRankDisplay [0].SetActive (true);
		if (stageRank > 0) {
			stageRankDisplay [1].SetActive (true);
		}
		if (stageRank > 1) {
			stageRankDisplay [2].SetActive (true);
		}
		Hashtable rankAction = new Hashtable ();
		// The stage rank icons drop from 2 to 0.5 over 2 seconds, and the 2.5 second wait lets
		// this finish before the multiplier pops in.
		rankAction.Add ("from", 2f);
		rankAction.Add ("to", 0.5f);
		rankAction.Add ("time", 2f);
		rankAction.Add ("onupdate", "StageRankAction");
		iTween.ValueTo (gameObject, rankAction);
		yield return new WaitForSeconds (2.5f);

		if (endFlg)
			yield break;

		//ステージランクボーナスの表示
		stageRankBonusDisplay.SetActive (true);
		Hashtable rankPowerAction = new Hashtable ();
		rankPowerAction.Add ("from", 2f);
		rankPowerAction.Add ("to", 1f);
		rankPowerAction.Add ("time", 0.3f);
		rankPowerAction.Add ("onupdate", "StageRankPowerBonusAction");
		iTween.ValueTo (gameObject, rankPowerAction);
		yield return new WaitForSeconds (0.25f);

	}
	void StageRankAction(float value){
		stageRankDisplay[0].transform.localScale = new Vector3 (value, value, 1);
		stageRankDisplay[1].transform.localScale = new Vector3 (value, value, 1);
		stageRankDisplay[2].transform.localScale = new Vector3 (value, value, 1);
	}
	void StageRankPowerBonusAction(float value){
		stageRankBonusPowerDisplay.transform.localScale = 
			new Vector3 (stageRankBonusDefaultScale.x * value, stageRankBonusDefaultScale.y * value, 1);
		// F1 formats one decimal place, so 1.5 shows as 1.5 and 2 as 2.0.
		stageRankBonusPowerDisplay.GetComponent<Text> ().text = displayRankPower.ToString ("F1");
	}

	//獲得経験に対するボーナス表示
	IEnumerator DisplayBonusExpAction(){

		if (endFlg)
			yield break;

		yield return new WaitForSeconds (0.5f);

		if (endFlg)
			yield break;

		Hashtable getExp = new Hashtable ();
		getExp.Add ("from", 0f);
		getExp.Add ("to", battleManager.getExp);
		getExp.Add ("time", 0.3f);
		getExp.Add ("onupdate", "CountGetExp");
		iTween.ValueTo (gameObject, getExp);

		yield return new WaitForSeconds (0.3f);

		if (endFlg)
			yield break;

		Hashtable rankPower = new Hashtable ();
		rankPower.Add ("from", 2f);
		rankPower.Add ("to", 1f);
		rankPower.Add ("time", 0.3f);
		rankPower.Add ("onupdate", "BonusExpRankPower");
		iTween.ValueTo (gameObject, rankPower);

		yield return new WaitForSeconds (0.5f);

		if (endFlg)
			yield break;

		// Counts from 0 to the displayed bonus, and CountBonusExp also passes each step to
		// baseStatus.
		Hashtable bonusExp = new Hashtable ();
		bonusExp.Add ("from", 0f);
		bonusExp.Add ("to", displayGetBonusExp);
		bonusExp.Add ("time", 0.5f);
		bonusExp.Add ("onupdate", "CountBonusExp");
		iTween.ValueTo (gameObject, bonusExp);
		yield return new WaitForSeconds (0.5f);
	}
	void CountGetExp (int value){
		getExpDisplay.text = value.ToString ();
	}
	void BonusExpRankPower (float value){
		rankPowerDisplay1.GetComponent<Text> ().text = displayRankPower.ToString("F1");
		rankPowerDisplay1.transform.localScale = new Vector3 (value, value, 1);
	}
	void CountBonusExp(int value){
		// Receives the running total from the tween on every update, not an increment.
		baseStatus.AddExpAction (value);
		bonusExpDisplay.text = value.ToString ();
	}

	//獲得Gに対するボーナス表示
	IEnumerator DisplayBonusGoldAction(){
		if (endFlg)
			yield break;

		yield return new WaitForSeconds (0.5f);

		if (endFlg)
			yield break;

		Hashtable getGold = new Hashtable ();
		getGold.Add ("from", 0f);
		getGold.Add ("to", battleManager.getGold);
		getGold.Add ("time", 0.3f);
		getGold.Add ("onupdate", "CountGetGold");
		iTween.ValueTo (gameObject, getGold);

		yield return new WaitForSeconds (0.3f);

		if (endFlg)
			yield break;

		Hashtable rankPower = new Hashtable ();
		rankPower.Add ("from", 2f);
		rankPower.Add ("to", 1f);
		rankPower.Add ("time", 0.3f);
		rankPower.Add ("onupdate", "BonusGoldRankPower");
		iTween.ValueTo (gameObject, rankPower);

		yield return new WaitForSeconds (0.5f);

		if (endFlg)
			yield break;

		Hashtable bonusGold = new Hashtable ();
		bonusGold.Add ("from", 0f);
		bonusGold.Add ("to", displayGetBonusGold);
		bonusGold.Add ("time", 0.5f);
		bonusGold.Add ("onupdate", "CountBonusGold");
		iTween.ValueTo (gameObject, bonusGold);
		yield return new WaitForSeconds (0.5f);
	}
	void CountGetGold (int value){
		getGoldDisplay.text = value.ToString ();
	}
	void BonusGoldRankPower (float value){
		rankPowerDisplay2.GetComponent<Text> ().text = displayRankPower.ToString("F1");
		rankPowerDisplay2.transform.localScale = new Vector3 (value, value, 1);
	}
	void CountBonusGold(int value){
		baseStatus.AddGoldAction (value);
		bonusGoldDisplay.text = value.ToString ();
	}

	//リザルトボーナス獲得時に再カウント
	void RewardBonusCountAction(){
		// Restarts both bonus counters together, from 0 to the current display totals, with each
		// step also going to its baseStatus method.
		Hashtable bonusExp = new Hashtable ();
		bonusExp.Add ("from", 0f);
		bonusExp.Add ("to", displayGetBonusExp);
		bonusExp.Add ("time", 0.5f);
		bonusExp.Add ("onupdate", "CountBonusExp");
		iTween.ValueTo (gameObject, bonusExp);
		Hashtable bonusGold = new Hashtable ();
		bonusGold.Add ("from", 0f);
		bonusGold.Add ("to", displayGetBonusGold);
		bonusGold.Add ("time", 0.5f);
		bonusGold.Add ("onupdate", "CountBonusGold");
		iTween.ValueTo (gameObject, bonusGold);
	}

	//獲得アイテムの表示
	IEnumerator DisplayGetItemAction(){
		if (endFlg)
			yield break;	

		yield return new WaitForSeconds (0.5f);

		if (endFlg)
			yield break;	

		// Fills the slots before the pop-in, so the sprites and counts are ready as the images
		// grow.
		GetItemDisplayAction ();

		Hashtable getItem = new Hashtable ();
		getItem.Add ("from", 0f);
		getItem.Add ("to", 0.8f);
		getItem.Add ("time", 0.1f);
		getItem.Add ("onupdate", "GetItem");
		// The detail buttons are enabled only once the images reach full size.
		getItem.Add ("oncomplete", "ChangeItemEffectEnabled");
		iTween.ValueTo (gameObject, getItem);
		yield return new WaitForSeconds (0.2f);

		// Sets endFlg after the item reveal, so from here on a tap no longer skips, even though
		// the buttons have not appeared yet.
		ChangeSkipFlg ();
	}
	void GetItem(float value){
		getItemImage0.transform.localScale = new Vector3 (value, value, 1);
		getItemImage1.transform.localScale = new Vector3 (value, value, 1);
	}
	void ChangeItemEffectEnabled(){
		if (useItemEffectDisplay0) {
			btnItemEffect0.SetActive (true);
		}
		if (useItemEffectDisplay1) {
			btnItemEffect1.SetActive (true);
		}
	}

	//再挑戦・街に戻る・次のフロアへ進むボタンの表示
	IEnumerator DisplayEachButtonAction(){
		// Has no endFlg checks because the skip paths also run it through ButtonEndingAction2.
		yield return new WaitForSeconds (0.5f);

		OnEachButton ();

		Hashtable eachButton = new Hashtable ();
		eachButton.Add ("from", 0f);
		eachButton.Add ("to", 1f);
		// The buttons widen on x from 0 to 1 in 0.05 seconds, and finishing sets endFlg.
		eachButton.Add ("time", 0.05f);
		eachButton.Add ("onupdate", "EachButtonAction");
		eachButton.Add ("oncomplete", "ChangeSkipFlg");
		iTween.ValueTo (gameObject, eachButton);
	}
	void EachButtonAction(float value){
		btnTown.transform.localScale = new Vector3 (value, 1, 1);
		btnRetry.transform.localScale = new Vector3 (value, 1, 1);
		btnNext.transform.localScale = new Vector3 (value, 1, 1);
	}

	void ChangeSkipFlg(){
		endFlg = true;
	}

	//リザルト表示に戻る1
	void SkipAction1(){
		// Snaps every section to its end state using the values already computed; gameData is not
		// changed here, because all rewards were applied in Start.
		DisplayRemainingHpRankForSkip ();
		DisplayComboRankForSkip ();
		DisplayStageRankForSkip ();
		DisplayStageRankPowerForSkip ();
		DisplayBonusExpForSkip ();
		DisplayBonusGoldForSkip ();
		// Plays the level-up cue only when LevelUpAction raised the level.
		LevelUpJingleAction ();
		ChangeItemDefaultScale ();
		GetItemDisplayAction ();
		baseStatus.ViewStatus ();

		if (!rewardFlg) {
			ButtonEndingAction1 ();
		} else {
			// As at the end of EachDisplayAction, a reward roll replaces the buttons with the
			// RewardDisplay prefab.
			Instantiate (RewardDisplay);
		}

		// Called directly because the pop-in tween, whose oncomplete would enable the detail
		// buttons, was stopped.
		ChangeItemEffectEnabled ();
	}

	//リザルト表示に戻る2
	void SkipAction2(){
		// The labels jump to the raised multiplier and totals, and then the buttons and the ending
		// check follow as in the animated path.
		ResultRewardMovieBonusActionForSkip ();
		LevelUpJingleAction ();
		ButtonEndingAction1 ();
		baseStatus.ViewStatus ();
	}

	void ChangeItemDefaultScale(){
		getItemImage0.transform.localScale = itemDefaultScale;
		getItemImage1.transform.localScale = itemDefaultScale;
	}

	void ChangeButtonDefaultScale(){
		btnTown.transform.localScale = buttonDefaultScale;
		btnRetry.transform.localScale = buttonDefaultScale;
		btnNext.transform.localScale = buttonDefaultScale;
	}

	void DisplayRemainingHpRankForSkip(){
		for (int i = 0; i < hpRankDisplay.Length; i++) {
			hpRankDisplay [i].transform.localScale = hpRankDefaultScale;
		}
		hpDisplay.text = charaManager.hp + "/" + charaManager.maxHp + " = ";
		hpPercent.text = remainingHp + "%：";
		hpRankDisplay [0].SetActive (true);
		if (remaining_hp_rank > REMAINING_HP_RANK.C) {
			hpRankDisplay [1].SetActive (true);
		}
		if (remaining_hp_rank > REMAINING_HP_RANK.B) {
			hpRankDisplay [2].SetActive (true);
		}
	}
	void DisplayComboRankForSkip(){
		for (int i = 0; i < comboRankDisplay.Length; i++) {
			comboRankDisplay [i].transform.localScale = comboRankDefaultScale;
		}
		maxComboDisplay.text = battleManager.maxcombo + "：";
		comboRankDisplay [0].SetActive (true);
		if (combo_rank > COMBO_RANK.C) {
			comboRankDisplay [1].SetActive (true);
		}
		if (combo_rank > COMBO_RANK.B) {
			comboRankDisplay [2].SetActive (true);
		}
	}
	void DisplayStageRankForSkip(){
		for (int i = 0; i < stageRankDisplay.Length; i++) {
			stageRankDisplay [i].transform.localScale = stageRankDefaultScale;
		}
		stageRankDisplay [0].SetActive (true);
		if (stageRank > 0) {
			stageRankDisplay [1].SetActive (true);
		}
		if (stageRank > 1) {
			stageRankDisplay [2].SetActive (true);
		}
	}

	void DisplayStageRankPowerForSkip(){
		stageRankBonusDisplay.SetActive (true);
		stageRankBonusPowerDisplay.transform.localScale = stageRankBonusDefaultScale;
		stageRankBonusPowerDisplay.GetComponent<Text> ().text = displayRankPower.ToString ("F1");
	}

	void DisplayBonusExpForSkip(){
		rankPowerDisplay1.transform.localScale = rankPowerDefaultScale;
		getExpDisplay.text = battleManager.getExp.ToString ();
		rankPowerDisplay1.GetComponent<Text> ().text = displayRankPower.ToString("F1");
		bonusExpDisplay.text = displayGetBonusExp.ToString ();
	}

	void DisplayBonusGoldForSkip(){
		rankPowerDisplay2.transform.localScale = rankPowerDefaultScale;
		getGoldDisplay.text = battleManager.getGold.ToString ();
		rankPowerDisplay2.GetComponent<Text> ().text = displayRankPower.ToString ("F1");
		bonusGoldDisplay.text = displayGetBonusGold.ToString ();
	}

	/// <summary>
	/// Sets sprites and counts for up to two slots from the stage and the getItemA/getItemB split.
	/// Slot 0 shows the first kind, or the second kind when no first-kind item was won, and slot 1
	/// is used only when both kinds were won. It can run in both the reveal and the skip path
	/// because it only assigns values.
	/// </summary>
	void GetItemDisplayAction(){
		if (battleManager.getItem > 0) {
			switch (gameData.battleStage) {
			case 0:
				getItemImage0.enabled = true;
				useItemEffectDisplay0 = true;
				getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 9);
				item0Num = 9;
				// Stages 0 and 5 have a single kind, so the count is taken straight from getItem.
				getItemA = battleManager.getItem;
				getItemNumber0.text = "x" + getItemA;
				break;
			case 1:
				getItemImage0.enabled = true;
				useItemEffectDisplay0 = true;
				if (getItemA > 0) {
					getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 0);
					item0Num = 0;
					getItemNumber0.text = "x" + getItemA;
					if (getItemB > 0) {
						getItemImage1.enabled = true;
						useItemEffectDisplay1 = true;
						getItemImage1.sprite = Resources.Load<Sprite> (collectionPass + 8);
						item1Num = 8;
						getItemNumber1.text = "x" + getItemB;
					}
				} else {
					getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 8);
					item0Num = 8;
					getItemNumber0.text = "x" + getItemB;
				}
				break;
			case 2:
				getItemImage0.enabled = true;
				useItemEffectDisplay0 = true;
				if (getItemA > 0) {
					getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 1);
					item0Num = 1;
					getItemNumber0.text = "x" + getItemA;
					if (getItemB > 0) {
						getItemImage1.enabled = true;
						useItemEffectDisplay1 = true;
						getItemImage1.sprite = Resources.Load<Sprite> (collectionPass + 2);
						item1Num = 2;
						getItemNumber1.text = "x" + getItemB;
					}
				} else {
					getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 2);
					item0Num = 2;
					getItemNumber0.text = "x" + getItemB;
				}
				break;
			case 3:
				getItemImage0.enabled = true;
				useItemEffectDisplay0 = true;
				if (getItemA > 0) {
					getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 6);
					item0Num =  6;
					getItemNumber0.text = "x" + getItemA;
					if (getItemB > 0) {
						getItemImage1.enabled = true;
						useItemEffectDisplay1 = true;
						getItemImage1.sprite = Resources.Load<Sprite> (collectionPass + 7);
						item1Num = 7;
						getItemNumber1.text = "x" + getItemB;
					}
				} else {
					getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 7);
					item0Num = 7;
					getItemNumber0.text = "x" + getItemB;
				}
				break;
			case 4:
				getItemImage0.enabled = true;
				useItemEffectDisplay0 = true;
				if (getItemA > 0) {
					getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 4);
					item0Num = 4;
					getItemNumber0.text = "x" + getItemA;
					if (getItemB > 0) {
						getItemImage1.enabled = true;
						useItemEffectDisplay1 = true;
						getItemImage1.sprite = Resources.Load<Sprite> (collectionPass + 5);
						item1Num = 5;
						getItemNumber1.text = "x" + getItemB;
					}
				} else {
					getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 5);
					item0Num = 5;
					getItemNumber0.text = "x" + getItemB;
				}
				break;
			case 5:
				getItemImage0.enabled = true;
				useItemEffectDisplay0 = true;
				getItemImage0.sprite = Resources.Load<Sprite> (collectionPass + 3);
				item0Num = 3;
				getItemA = battleManager.getItem;
				getItemNumber0.text = "x" + getItemA;
				break;
			default:
				break;
			}
		}
	}

	//アイテム詳細ウィンドウの表示用関数
	public void OnItemEffectDisplay1(){
		// No detail window opens while a reward display is up, and at most one window tagged
		// ItemEffectDisplay exists at a time.
		if (GameObject.FindGameObjectWithTag ("ResultRewardDisplay"))
			return;
		if (!GameObject.FindGameObjectWithTag ("ItemEffectDisplay")) {
			itemEffectDisplayObj2 = Instantiate (itemEffectDisplayObj1);
			itemEffectDisplayObj2.GetComponent<ItemEffectDiplayAction> ().itemNo = item0Num;
		}
	}
	public void OnItemEffectDisplay2(){
		if (GameObject.FindGameObjectWithTag ("ResultRewardDisplay"))
			return;
		if (!GameObject.FindGameObjectWithTag ("ItemEffectDisplay")) {
			itemEffectDisplayObj2 = Instantiate (itemEffectDisplayObj1);
			itemEffectDisplayObj2.GetComponent<ItemEffectDiplayAction> ().itemNo = item1Num;
		}
	}
	//アイテム詳細ウィンドウ削除用関数
	public void DestroyItemEffectDisplay(){
		if (GameObject.FindGameObjectWithTag ("ResultRewardDisplay"))
			return;
		// Removes the window last spawned by OnItemEffectDisplay1 or OnItemEffectDisplay2.
		Destroy (itemEffectDisplayObj2.gameObject);
	}

	//最大コンボ・最大ダメージの更新
	void ReachMaximumAction(){
		// Keeps the best max combo and best damage across battles; smaller values leave the
		// records unchanged.
		if (gameData.maxCombo < battleManager.maxcombo) {
			gameData.maxCombo = battleManager.maxcombo;
		}
		if (gameData.maxDmg < battleManager.maxdamage) {
			gameData.maxDmg = battleManager.maxdamage;
		}
	}

	//リトライボタン
	public void RetryAction(){
		// Time.timeScale persists across scene loads, so it is reset to 1 before leaving.
		Time.timeScale = 1;
		SceneManager.LoadScene (Constant.SCENE_BATTLE);
	}

	//街に戻るボタン
	public void ReturnTownAction(){
		Time.timeScale = 1;
		SceneManager.LoadScene (Constant.SCENE_TOWN);
	}

	//次のフロア
	public void NextFloorAction(){
		Time.timeScale = 1;
		// The floor in gameData is advanced before the battle scene is loaded again.
		gameData.battleFloor++;
		SceneManager.LoadScene (Constant.SCENE_BATTLE);
	}

	//ボタンの表示
	void OnEachButton(){
		btnRetry.SetActive (true);
		btnTown.SetActive (true);
		btnNext.SetActive (true);

		// The result tutorial appears only on stage 0 floor 1, while tutorialFlg[1] is set and
		// tutorialFlg[2] is not.
		if (gameData.battleStage == 0 && gameData.battleFloor == 1
			&& gameData.tutorialFlg [1] && !gameData.tutorialFlg [2]) {
			ResultTutorialAction ();
		}
		// All three buttons start shown and the stage rules hide some. Stage 0 floor 1 before
		// tutorialFlg[2] leaves only the town button, stage 0 floor 2 and floor 4 of stages 1 to 4
		// hide next, and stage 5 floor 0 hides all three.
		switch (gameData.battleStage) {
		case 0://チュートリアル
			if (gameData.battleFloor == 1 && !gameData.tutorialFlg [2]) {
				btnNext.SetActive (false);	
				btnRetry.SetActive (false);	
			}
			if (gameData.battleFloor == 2) {
				btnNext.SetActive (false);	
			}
			break;
		case 1:
		case 2:
		case 3:
		case 4:
			if (gameData.battleFloor == 4) {//1,2,3はおねだり、4はリアムで戦闘後次が無い
				btnNext.SetActive (false);	
			}
			break;
		case 5://最終ステージ
			if (gameData.battleFloor == 0) {
				btnRetry.SetActive (false);	
				btnTown.SetActive (false);	
				btnNext.SetActive (false);	
			}
			break;
		default:
			break;
		}

	}

	//所持Gのセーブ
	public void GetGoldAction(int gold){
		gameData.gold += gold;
		gameData.totalGold += gold;
		// Both totals are clamped after the addition, so a gain that crosses Constant.LIMIT_GOLD
		// or Constant.LIMIT_TOTAL_GOLD ends exactly at the limit.
		if (gameData.gold >= Constant.LIMIT_GOLD) {
			gameData.gold = Constant.LIMIT_GOLD;
		}
		if (gameData.totalGold >= Constant.LIMIT_TOTAL_GOLD) {
			gameData.totalGold = Constant.LIMIT_TOTAL_GOLD;
		}
	}

	//経験値獲得
	public void GetExpAction(int exp){
		gameData.exp += exp;
		LevelUpAction ();
	}

	//レベルアップ
	void LevelUpAction(){
		// nextLv is the cumulative exp needed for the next level. Level 300 is the cap, and exp
		// keeps growing past it.
		if (gameData.exp < gameData.nextLv || gameData.lv >=300) {
			return;
		}
		levelupJingleFlg = true;
		// Loops so that a large gain can raise several levels at once, with each new level adding
		// its EXP_TABLE entry to the threshold; the table therefore needs entries up to index 300.
		while (gameData.exp >= gameData.nextLv && gameData.lv < 300) {
			gameData.lv ++;
			gameData.nextLv += ExperienceTable.EXP_TABLE [gameData.lv];
		}
		// Stats are rebuilt from the final level. At level 10, maxHp is 100 + 5 × 9 = 145 and
		// strength is 10, and weaponDamage 20 gives atk floor(20 + 20 × 0.5) = 30.
		gameData.maxHp = 100 + 5 * (gameData.lv -1);
		gameData.strength = gameData.lv;
		gameData.atk = Mathf.FloorToInt (gameData.weaponDamage + gameData.weaponDamage * (gameData.strength * 0.05f));
	}

	void LevelUpJingleAction(){
		if (!levelupJingleFlg)
			return;

		baseStatus.LevelUpDisplayAction ();
	}

	//エンディングへ
	IEnumerator EndingAction(){

		if (gameData.battleStage == 5) {
			// WaitForSeconds runs on scaled time, so timeScale is set to 1 first; only stage 5
			// goes on to the ending scene.
			Time.timeScale = 1;
			yield return new WaitForSeconds (0.5f);
			SceneManager.LoadScene (Constant.SCENE_ENDING);
		}
	}

	//リザルト表示後ボタン表示用関数1
	public void ButtonEndingAction1(){
		// A coroutine wrapper, so that both the animated and the skip paths can show the buttons
		// and then check for the ending.
		StartCoroutine ("ButtonEndingAction2");
	}
	//リザルト表示後ボタン表示用関数2
	IEnumerator ButtonEndingAction2(){
		yield return StartCoroutine ("DisplayEachButtonAction");
		yield return StartCoroutine ("EndingAction");
	}

	//リザルト広告付きボーナス獲得
	public void ResultRewardMovieBonusAction1(){
		// Kept in rewardMovieBonusAction so a tap can stop it through StopDisplayAction2.
		// EachBonusCalculation must have run with passRewardMovieFlg set, so that the display
		// fields hold the raised values.
		rewardMovieBonusAction = StartCoroutine ("ResultRewardMovieBonusAction2");
	}
	IEnumerator ResultRewardMovieBonusAction2(){

		//初期化
		rankBonusTextDisplay1.text = string.Empty;
		// Clears the labels and turns them red in the reward styling, then waits half a second
		// before filling them.
		rankBonusTextDisplay1.color = Color.red;
		rankBonusTextDisplay2.text = string.Empty;
		rankBonusTextDisplay2.color = Color.red;

		rankPowerDisplay1.GetComponent<Text> ().text = string.Empty;
		rankPowerDisplay1.GetComponent<Text> ().color = Color.red;
		rankPowerDisplay1.GetComponent<Text> ().fontSize = 25;
		rankPowerDisplay2.GetComponent<Text> ().text = string.Empty;
		rankPowerDisplay2.GetComponent<Text> ().color = Color.red;
		rankPowerDisplay2.GetComponent<Text> ().fontSize = 25;
		yield return new WaitForSeconds (0.5f);

		//リザルトボーナス倍率アップ表示処理
		rankBonusTextDisplay1.text = (Application.systemLanguage == SystemLanguage.Japanese) ? textMaryBonusJP : textMaryBonusEN;
		// The bonus label uses the Japanese text only when the system language is Japanese, and
		// the English text otherwise.
		rankBonusTextDisplay2.text = (Application.systemLanguage == SystemLanguage.Japanese) ? textMaryBonusJP : textMaryBonusEN;
		rankPowerDisplay1.GetComponent<Text> ().text = displayRankPower.ToString ("F1");;
		rankPowerDisplay2.GetComponent<Text> ().text = displayRankPower.ToString ("F1");;

		Hashtable rewardBonusAction = new Hashtable ();
		rewardBonusAction.Add ("from", 2f);
		rewardBonusAction.Add ("to", 1f);
		rewardBonusAction.Add ("time", 0.3f);
		rewardBonusAction.Add ("onupdate", "RewardBonusRankPowerAction");
		iTween.ValueTo (gameObject, rewardBonusAction);

		yield return new WaitForSeconds (0.5f);
		bonusExpDisplay.color = Color.red;	
		bonusExpDisplay.fontSize = 30;

		bonusGoldDisplay.color = Color.red;	
		bonusGoldDisplay.fontSize = 30;

		Hashtable rewardBonusExpAction = new Hashtable ();
		// The counts start from the first-pass bonus instead of 0, so the numbers climb from the
		// normal bonus to the raised total.
		rewardBonusExpAction.Add ("from", calculationGetBonusExp);
		rewardBonusExpAction.Add ("to", displayGetBonusExp);
		rewardBonusExpAction.Add ("time", 0.5f);
		rewardBonusExpAction.Add ("onupdate", "CountBonusExp");	
		iTween.ValueTo (gameObject, rewardBonusExpAction);

		Hashtable rewardBonusGoldAction = new Hashtable ();
		rewardBonusGoldAction.Add ("from", calculationGetBonusGold);
		rewardBonusGoldAction.Add ("to", displayGetBonusGold);
		rewardBonusGoldAction.Add ("time", 0.5f);
		rewardBonusGoldAction.Add ("onupdate", "CountBonusGold");	
		// endFlg is set when the gold count finishes, and after that taps are ignored.
		rewardBonusGoldAction.Add ("oncomplete", "ChangeSkipFlg");
		iTween.ValueTo (gameObject, rewardBonusGoldAction);

		yield return new WaitForSeconds (0.5f);
		// The buttons and the ending check follow the recount, as in the normal flow.
		ButtonEndingAction1 ();
	}
	void RewardBonusRankPowerAction(float value){
		rankPowerDisplay1.transform.localScale = 
			new Vector3 (value, value, 1);
		rankPowerDisplay2.transform.localScale = 
			new Vector3 (value, value, 1);
	}

	//リザルト広告付きボーナス獲得表示に戻る
	void ResultRewardMovieBonusActionForSkip(){
		// Applies the final styling and values of ResultRewardMovieBonusAction2 without any
		// animation.
		rankPowerDisplay1.transform.localScale = 
			rankPowerDefaultScale;
		rankPowerDisplay2.transform.localScale = 
			rankPowerDefaultScale;

		rankBonusTextDisplay1.color = Color.red;	
		rankBonusTextDisplay2.color = Color.red;	
		rankPowerDisplay1.GetComponent<Text> ().color = Color.red;	
		rankPowerDisplay2.GetComponent<Text> ().color = Color.red;	
		bonusExpDisplay.color = Color.red;	
		bonusGoldDisplay.color = Color.red;	
		rankPowerDisplay1.GetComponent<Text> ().fontSize = 25;
		rankPowerDisplay2.GetComponent<Text> ().fontSize = 25;
		bonusExpDisplay.fontSize = 30;
		bonusGoldDisplay.fontSize = 30;

		rankBonusTextDisplay1.text = (Application.systemLanguage == SystemLanguage.Japanese) ? textMaryBonusJP : textMaryBonusEN;
		rankBonusTextDisplay2.text = (Application.systemLanguage == SystemLanguage.Japanese) ? textMaryBonusJP : textMaryBonusEN;
		rankPowerDisplay1.GetComponent<Text> ().text = displayRankPower.ToString("F1");;
		rankPowerDisplay2.GetComponent<Text> ().text = displayRankPower.ToString("F1");;

		bonusExpDisplay.text = displayGetBonusExp.ToString();
		bonusGoldDisplay.text = displayGetBonusGold.ToString();
	}



	//リザルト広告付き獲得後の処理を表示用だけ切り離し
	public void AfterResultRewardActionForSkip(){
		//ボタンの表示とエンディング表示
		OnEachButton ();
		// Unlike ButtonEndingAction1, this shows the buttons without the widening tween and does
		// not set endFlg.
		StartCoroutine ("EndingAction");
	}


	//リザルト画面表示中に出るチュートリアル
	void ResultTutorialAction(){
		Instantiate (resultTutorial);
	}
}
