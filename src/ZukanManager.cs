/*
 * Fills a popup window's ten collection panels from the collection counts in GameData. Awake
 * fetches GameData and moves the window under the object tagged FrontWindowPlace. Start then calls
 * CollectionDisplay once, and it writes each panel's name, count and effect text as either
 * undiscovered placeholders or the unlocked stat. Each panel index is paired with its GameData
 * field by hand in ten parallel blocks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZukanManager : PopUpWindowBase {

	private GameData gameData;
	/// <summary>
	/// Needs at least ten panels in the order HP, SP, SP regeneration, attack, special power,
	/// special charge, exp, gold, item and buy price. Each needs ItemName, Number, EffectDisplay
	/// and IconPlace/Secret children, because a missing child makes Find return null and the
	/// assignment throw.
	/// </summary>
	public GameObject[] collectionPref;

	private void Awake () {

		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
		// Passing false keeps the window's local position and scale under FrontWindowPlace rather
		// than its world placement.
		transform.SetParent (GameObject.FindGameObjectWithTag ("FrontWindowPlace").transform, false);
	}

	private void Start () {

		// Runs after Awake has fetched gameData; the counts are read once and not refreshed while
		// the window stays open.
		CollectionDisplay ();
	}

	/// <summary>
	/// Every block follows one rule. A count of exactly 0 shows question marks and no number,
	/// leaving the Secret cover as the prefab has it. Any other count hides the cover and shows the
	/// name, "×count" and the effect line.
	/// </summary>
	private void CollectionDisplay () {

		// コレクションHP
		if (gameData.collectionHp == 0) {

			// アイテム名・数
			collectionPref [0].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			// An empty Number keeps the owned count hidden while the item is undiscovered.
			collectionPref [0].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [0].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// FindChild takes the slash path, so the cover must sit directly at IconPlace/Secret.
			collectionPref [0].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [0].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_HP_NAME;
			// The effect figure is count × per-item rate × 100, placed between the start and end
			// strings. For example, a count of 3 with a rate of 0.25 would read 75.
			collectionPref [0].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionHp;
			// 効果お知らせ
			collectionPref [0].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_HP_EFFECT_DISPLAY_START + (gameData.collectionHp * Constant.COLLECTION_BUFF_HP * 100) + Constant.COLLECTION_BUFF_HP_EFFECT_DISPLAY_END;
		}


		// コレクションSP
		if (gameData.collectionSp == 0) {

			// アイテム名・数
			collectionPref [1].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			// The SP panel at index 1 uses the same placeholder texts as the HP panel.
			collectionPref [1].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [1].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			collectionPref [1].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [1].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_SP_NAME;
			// Counts are joined as they are, so 1200 shows as ×1200 with no digit grouping.
			collectionPref [1].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionSp;
			// 効果お知らせ
			collectionPref [1].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_SP_EFFECT_DISPLAY_START + (gameData.collectionSp * Constant.COLLECTION_BUFF_SP * 100) + Constant.COLLECTION_BUFF_SP_EFFECT_DISPLAY_END;
		}


		// コレクションSP回復量
		if (gameData.collectionSpReg == 0) {

			// アイテム名・数
			collectionPref [2].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [2].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [2].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			collectionPref [2].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [2].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_SPREG_NAME;
			// The regeneration effect uses COLLECTION_BUFF_SPREG as its per-item rate, so two
			// items show twice the one-item percentage.
			collectionPref [2].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionSpReg;
			// 効果お知らせ
			collectionPref [2].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_SPREG_EFFECT_DISPLAY_START + (gameData.collectionSpReg * Constant.COLLECTION_BUFF_SPREG * 100) + Constant.COLLECTION_BUFF_SPREG_EFFECT_DISPLAY_END;
		}


		// コレクション攻撃力
		if (gameData.collectionAtk == 0) {

			// アイテム名・数
			collectionPref [3].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [3].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [3].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// The attack panel at index 3 is unlocked as soon as collectionAtk is nonzero.
			collectionPref [3].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [3].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_ATK_NAME;
			collectionPref [3].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionAtk;
			// 効果お知らせ
			collectionPref [3].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_ATK_EFFECT_DISPLAY_START + (gameData.collectionAtk * Constant.COLLECTION_BUFF_ATK * 100) + Constant.COLLECTION_BUFF_ATK_EFFECT_DISPLAY_END;
		}


		// コレクション必殺技威力
		if (gameData.collectionSaAtk == 0) {

			// アイテム名・数
			collectionPref [4].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [4].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [4].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// Index 4 pairs collectionSaAtk with the COLLECTION_BUFF_SA constants. If the panel
			// order changes, the name and rate constants must move with it.
			collectionPref [4].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [4].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_SA_NAME;
			collectionPref [4].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionSaAtk;
			// 効果お知らせ
			collectionPref [4].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_SA_EFFECT_DISPLAY_START + (gameData.collectionSaAtk * Constant.COLLECTION_BUFF_SA * 100) + Constant.COLLECTION_BUFF_SA_EFFECT_DISPLAY_END;
		}


		// コレクション必殺技チャージ時間
		if (gameData.collectionSaCha == 0) {

			// アイテム名・数
			collectionPref [5].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [5].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [5].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// Index 5 uses collectionSaCha with the SACHA constants.
			collectionPref [5].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [5].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_SACHA_NAME;
			collectionPref [5].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionSaCha;
			// 効果お知らせ
			collectionPref [5].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_SACHA_EFFECT_DISPLAY_START + (gameData.collectionSaCha * Constant.COLLECTION_BUFF_SACHA * 100) + Constant.COLLECTION_BUFF_SACHA_EFFECT_DISPLAY_END;
		}


		// コレクション取得経験値
		if (gameData.collectionExp == 0) {

			// アイテム名・数
			collectionPref [6].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			// Undiscovered panels all show the same question-mark name and effect, so they look
			// alike until their count is nonzero.
			collectionPref [6].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [6].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// Index 6 shows collectionExp with the EXP constants.
			collectionPref [6].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [6].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_EXP_NAME;
			collectionPref [6].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionExp;
			// 効果お知らせ
			collectionPref [6].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_EXP_EFFECT_DISPLAY_START + (gameData.collectionExp * Constant.COLLECTION_BUFF_EXP * 100) + Constant.COLLECTION_BUFF_EXP_EFFECT_DISPLAY_END;
		}


		// コレクション取得ゴールド
		if (gameData.collectionGold == 0) {

			// アイテム名・数
			collectionPref [7].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [7].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [7].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// Index 7 shows collectionGold with the GOLD constants.
			collectionPref [7].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [7].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_GOLD_NAME;
			collectionPref [7].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionGold;
			// 効果お知らせ
			collectionPref [7].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_GOLD_EFFECT_DISPLAY_START + (gameData.collectionGold * Constant.COLLECTION_BUFF_GOLD * 100) + Constant.COLLECTION_BUFF_GOLD_EFFECT_DISPLAY_END;
		}


		// コレクションアイテム取得確率
		if (gameData.collectionItem == 0) {

			// アイテム名・数
			collectionPref [8].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [8].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [8].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// Index 8 shows collectionItem with the ITEM constants.
			collectionPref [8].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [8].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_ITEM_NAME;
			collectionPref [8].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionItem;
			// 効果お知らせ
			collectionPref [8].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_ITEM_EFFECT_DISPLAY_START + (gameData.collectionItem * Constant.COLLECTION_BUFF_ITEM * 100) + Constant.COLLECTION_BUFF_ITEM_EFFECT_DISPLAY_END;
		}


		// コレクション装備買値
		if (gameData.collectionBuyPrice == 0) {

			// アイテム名・数
			collectionPref [9].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [9].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [9].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// Index 9 is the last panel written; any collectionPref entries beyond it are left
			// untouched.
			collectionPref [9].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [9].transform.Find ("ItemName").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_BUY_PRICE_NAME;
			collectionPref [9].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionBuyPrice;
			// 効果お知らせ
			collectionPref [9].transform.Find ("EffectDisplay").GetComponent<Text> ().text = Constant.COLLECTION_BUFF_BUY_PRICE_EFFECT_DISPLAY_START + (gameData.collectionBuyPrice * Constant.COLLECTION_BUFF_BUY_PRICE * 100) + Constant.COLLECTION_BUFF_BUY_PRICE_EFFECT_DISPLAY_END;
		}

	}

}
