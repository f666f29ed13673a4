using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills ten fixed collection slots. collectionPref needs at least ten entries, each with the
/// children ItemName, Number, EffectDisplay and IconPlace/Secret.
/// </summary>
public class ZukanManager : PopUpWindowBase {

	private GameData gameData;
	public GameObject[] collectionPref;

	private void Awake () {

		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
		// Passing false keeps the window's local layout under the front window place instead of
		// its world position.
		transform.SetParent (GameObject.FindGameObjectWithTag ("FrontWindowPlace").transform, false);
	}

	private void Start () {

		// This is built once when the window opens, so counts that change while it is open are not
		// redrawn.
		CollectionDisplay ();
	}

	/// <summary>
	/// Slot order: 0 HP, 1 SP, 2 SP regen, 3 attack, 4 special power, 5 special charge, 6 EXP, 7
	/// gold, 8 item rate, 9 buy price.
	/// </summary>
	private void CollectionDisplay () {

		// コレクションHP
		if (gameData.collectionHp == 0) {

			// アイテム名・数
			collectionPref [0].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			// A count of 0 means the item is not found yet. The name and effect are masked, the
			// count is blanked, and the Secret cover stays on.
			collectionPref [0].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [0].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			// The Secret cover over the icon is hidden only once at least one item is found.
			collectionPref [0].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [0].transform.Find ("ItemName").GetComponent<Text> ().text = "聖樹の根っこ";
			collectionPref [0].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionHp;
			// 効果お知らせ
			collectionPref [0].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "最大HP" + (gameData.collectionHp * Constant.COLLECTION_BUFF_HP * 100) + "％アップ";
		}


		// コレクションSP
		if (gameData.collectionSp == 0) {

			// アイテム名・数
			collectionPref [1].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [1].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [1].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			collectionPref [1].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [1].transform.Find ("ItemName").GetComponent<Text> ().text = "月のかけら";
			collectionPref [1].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionSp;
			// 効果お知らせ
			collectionPref [1].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "最大SP" + (gameData.collectionSp * Constant.COLLECTION_BUFF_SP * 100) + "％アップ";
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
			collectionPref [2].transform.Find ("ItemName").GetComponent<Text> ().text = "星のかけら";
			collectionPref [2].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionSpReg;
			// 効果お知らせ
			collectionPref [2].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "SP回復量" + (gameData.collectionSpReg * Constant.COLLECTION_BUFF_SPREG * 100) + "％アップ";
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
			collectionPref [3].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [3].transform.Find ("ItemName").GetComponent<Text> ().text = "パワーナッツ";
			collectionPref [3].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionAtk;
			// 効果お知らせ
			collectionPref [3].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "攻撃力" + (gameData.collectionAtk * Constant.COLLECTION_BUFF_ATK * 100) + "％アップ";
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
			collectionPref [4].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [4].transform.Find ("ItemName").GetComponent<Text> ().text = "金のキノコ";
			collectionPref [4].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionSaAtk;
			// 効果お知らせ
			collectionPref [4].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "必殺技威力" + (gameData.collectionSaAtk * Constant.COLLECTION_BUFF_SA * 100) + "％アップ";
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
			collectionPref [5].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [5].transform.Find ("ItemName").GetComponent<Text> ().text = "銀のキノコ";
			collectionPref [5].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionSaCha;
			// 効果お知らせ
			collectionPref [5].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "必殺技チャージ時間" + (gameData.collectionSaCha * Constant.COLLECTION_BUFF_SACHA * 100) + "%ダウン";
		}


		// コレクション取得経験値
		if (gameData.collectionExp == 0) {

			// アイテム名・数
			collectionPref [6].transform.Find ("ItemName").GetComponent<Text> ().text = "？？？？？？？？？";
			collectionPref [6].transform.Find ("Number").GetComponent<Text> ().text = "";
			// 効果お知らせ
			collectionPref [6].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "？？？？？？？？？？？？？？";
		} 
		else {
			collectionPref [6].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [6].transform.Find ("ItemName").GetComponent<Text> ().text = "青い鳥の羽根";
			collectionPref [6].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionExp;
			// 効果お知らせ
			collectionPref [6].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "取得経験値" + (gameData.collectionExp * Constant.COLLECTION_BUFF_EXP * 100) + "％アップ";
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
			collectionPref [7].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [7].transform.Find ("ItemName").GetComponent<Text> ().text = "金のヘビの抜け殻";
			collectionPref [7].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionGold;
			// 効果お知らせ
			collectionPref [7].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "取得ゴールド" + (gameData.collectionGold * Constant.COLLECTION_BUFF_GOLD * 100) + "％アップ";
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
			collectionPref [8].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [8].transform.Find ("ItemName").GetComponent<Text> ().text = "四つ葉のクローバー";
			collectionPref [8].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionItem;
			// 効果お知らせ
			collectionPref [8].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "アイテム取得確率" + (gameData.collectionItem * Constant.COLLECTION_BUFF_ITEM * 100) + "％アップ";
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
			collectionPref [9].transform.FindChild ("IconPlace/Secret").gameObject.SetActive (false);
			// アイテム名・数
			collectionPref [9].transform.Find ("ItemName").GetComponent<Text> ().text = "幻獣の牙";
			collectionPref [9].transform.Find ("Number").GetComponent<Text> ().text = "×" + gameData.collectionBuyPrice;
			// 効果お知らせ
			collectionPref [9].transform.Find ("EffectDisplay").GetComponent<Text> ().text = "装備買値" + (gameData.collectionBuyPrice * Constant.COLLECTION_BUFF_BUY_PRICE * 100) + "％ダウン";
		}

	}

}
