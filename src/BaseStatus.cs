/*
 * Fills the status bar from GameData, with crystals coming from AppC.ItemStore. During a result
 * count, the interim level, experience and gold are built from the saved gameClear* values
 * instead. Start finds GameData by its tag and draws every field; only level, experience and gold
 * are redrawn each frame after that.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ステータスバー（街・戦闘。タグと名前 "BaseStatus"）。レベル・経験値・ゴールド・水晶・装備名を表示する。
/// レベル・経験値・ゴールドは毎フレームGameDataに合わせる。ただしリザルト中はリザルトが書く：
/// gameClear* はリザルトが集計前に保存する値で、カウント中の表示はそこから数える。
/// </summary>
public class BaseStatus : MonoBehaviour
{
	private GameData gameData;

	public Text txtLv;
	public Text txtExp;
	public Text txtGold;
	public Text txtCrystal;
	public Text txtWeapon;
	public Text txtTalisman;
	public Text txtAmulet;

	// レベルアップ演出（LevelUpPlace の下に出る）
	public GameObject levelUpPref;

	// リザルト集計前のステータス
	public int gameClearLv;
	public int gameClearNextLv;
	public int gameClearExp;
	public int gameClearGold;

	// レベルアップ演出を出したか（一度だけ）
	private bool levelUpDisplayed;

	void Start ()
	{
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
		ViewStatus ();
	}

	void Update ()
	{
		// ショップやデバッグで変わっても次のフレームで表示を合わせる（リザルト中を除く）
		if (!GameObject.FindGameObjectWithTag ("Result"))
		{
			ViewLvExpGold ();
		}
	}

	// 全ステータス表示
	public void ViewStatus ()
	{
		ViewLvExpGold ();
		UpdateCrystalNumber ();
		EachEquipDisplay ();
	}

	// 水晶の数
	public void UpdateCrystalNumber ()
	{
		// The crystal count comes from the item store, not GameData, and "n0" adds group
		// separators, so 12345 shows as 12,345 in an English culture.
		txtCrystal.text = AppC.ItemStore.GetItemCount ("crystal").ToString ("n0");
	}

	// 装備名
	public void EachEquipDisplay ()
	{
		txtWeapon.text = gameData.equipWeaponName;
		txtTalisman.text = gameData.equipTalismanName;
		txtAmulet.text = gameData.equipAmuletName;
	}

	// レベル・経験値・ゴールド
	void ViewLvExpGold ()
	{
		ViewLvExp (gameData.lv, gameData.exp, gameData.nextLv);
		txtGold.text = gameData.gold.ToString ("n0") + " G";
	}

	void ViewLvExp (int lv, int exp, int nextLv)
	{
		txtLv.text = "Lv " + lv;
		txtExp.text = exp.ToString ("n0") + " / " + nextLv.ToString ("n0");
	}

	// リザルトのカウント中の経験値（value はカウント中の累計）。次のレベルを越えたらレベルを上げて表示する
	public void AddExpAction (int value)
	{
		// Example: with gameClearExp 90, value 30 and gameClearNextLv 100, exp is 120, so lv rises
		// by one and EXP_TABLE[lv] is added to the threshold; this repeats while exp still reaches
		// it.
		int exp = gameClearExp + value;
		int lv = gameClearLv;
		int nextLv = gameClearNextLv;
		// リザルトのレベルアップと同じく300まで
		while (exp >= nextLv && lv < 300)
		{
			lv++;
			nextLv += ExperienceTable.EXP_TABLE [lv];
		}
		ViewLvExp (lv, exp, nextLv);
		// The counted level passing the saved one asks for the effect, but LevelUpDisplayAction
		// also checks gameData.lv and its one-time flag.
		if (lv > gameClearLv)
		{
			LevelUpDisplayAction ();
		}
	}

	// リザルトのカウント中のゴールド（上限はリザルトと同じ）
	public void AddGoldAction (int value)
	{
		// The sum is taken in long so a large gain cannot overflow int before the LIMIT_GOLD cap
		// is applied.
		txtGold.text = System.Math.Min ((long)gameClearGold + value, Constant.LIMIT_GOLD).ToString ("n0") + " G";
	}

	// 集計前よりレベルが上がっていたらレベルアップ演出（カウント中に出していればもう出さない）
	public void LevelUpDisplayAction ()
	{
		if (gameData.lv > gameClearLv && !levelUpDisplayed)
		{
			levelUpDisplayed = true;
			Instantiate (levelUpPref);
		}
	}
}
