using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ステータスバー（街・戦闘。タグと名前 "BaseStatus"）。レベル・経験値・ゴールド・水晶・装備名を表示する。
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

	void Start ()
	{
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
		ViewStatus ();
	}

	// 全ステータス表示
	public void ViewStatus ()
	{
		txtLv.text = "Lv " + gameData.lv;
		txtExp.text = gameData.exp.ToString ("n0") + " / " + gameData.nextLv.ToString ("n0");
		txtGold.text = gameData.gold.ToString ("n0") + " G";
		UpdateCrystalNumber ();
		EachEquipDisplay ();
	}

	// 水晶の数
	public void UpdateCrystalNumber ()
	{
		txtCrystal.text = AppC.ItemStore.GetItemCount ("crystal").ToString ("n0");
	}

	// 装備名
	public void EachEquipDisplay ()
	{
		txtWeapon.text = gameData.equipWeaponName;
		txtTalisman.text = gameData.equipTalismanName;
		txtAmulet.text = gameData.equipAmuletName;
	}

	// リザルトのカウント中の経験値（value はカウント中の累計）
	public void AddExpAction (int value)
	{
		txtExp.text = (gameClearExp + value).ToString ("n0") + " / " + gameClearNextLv.ToString ("n0");
	}

	// リザルトのカウント中のゴールド（上限はリザルトと同じ）
	public void AddGoldAction (int value)
	{
		txtGold.text = System.Math.Min ((long)gameClearGold + value, Constant.LIMIT_GOLD).ToString ("n0") + " G";
	}

	// 集計前よりレベルが上がっていたらレベルアップ演出
	public void LevelUpDisplayAction ()
	{
		if (gameData.lv > gameClearLv)
		{
			Instantiate (levelUpPref);
		}
	}
}
