/*
 * Debug popup, parented under FrontWindowPlace, that edits the shared GameData. It grants gold and
 * experience, opens separate windows for story flags, cleared stages, a full reset and the
 * opening/ending, and saves. gameData is found in Start, so these handlers work only after Start
 * has run.
 */
using UnityEngine;

/// <summary>
/// デバッグ機能
/// </summary>
public class LilyDebug : PopUpWindowBase {

	// game data
	private GameData gameData; 

	// 参照オブジェクト
	public GameObject storyFlgWindow;
	public GameObject clearStageFlgWindow;
	public GameObject allResetWindow;
	public GameObject op_edWindow;
	private bool[] storyFlg;

	void Start () {
		//  自分自身のポップアップの表示場所をFrontWindowPlaceに指定
		transform.SetParent ( GameObject.FindGameObjectWithTag ( "FrontWindowPlace" ).transform, false );
		this.gameData = GameObject.FindGameObjectWithTag ( "GameData" ).GetComponent <GameData>();
	}

	void Update () {

	}

	public void SelectGetGold()
	{
		int addgold = 100000;

		gameData.gold += addgold;
		gameData.totalGold += addgold;

		// Both totals are added first and then clamped to their Constant limits, so repeated
		// presses leave them at the cap.
		if ( gameData.gold >= Constant.LIMIT_GOLD ) 
		{
			gameData.gold = Constant.LIMIT_GOLD;
		}
		if ( gameData.totalGold >= Constant.LIMIT_TOTAL_GOLD ) 
		{
			gameData.totalGold = Constant.LIMIT_TOTAL_GOLD;
		}
	}

	public void SelectGetExp()
	{
		gameData.exp += 100000;

		LevelUpAction ();
	}

	/// <summary>
	/// Levels are gained one at a time while exp still reaches nextLv, up to level 300. The sound
	/// plays once per call however many levels are gained. After that, maxHp, strength and atk are
	/// rebuilt from the new level and weaponDamage.
	/// </summary>
	void LevelUpAction()
	{
		//  経験値が現レベルで設定されている次の経験値を超え、レベルが上限に達していなければ以下の処理を実行
		if ( gameData.exp >= gameData.nextLv && gameData.lv < 300 ) 
		{
			SoundManager.Instance.PlaySE ( SoundManager.ENUM_SE.LEVELUP );

			//  レベルを上げ、次のレベルを超える経験値が得られた場合、規定の数値まで上げる
			while ( gameData.exp >= gameData.nextLv && gameData.lv < 300 ) 
			{
				gameData.lv++;
				// nextLv is cumulative: each step adds the EXP_TABLE entry for the newly reached
				// level, so the table is read up to index 300.
				gameData.nextLv += ExperienceTable.EXP_TABLE [ gameData.lv ];
			}
			//  レベルが上がったら最大HP上昇
			gameData.maxHp = 100 + ( 5 * ( gameData.lv - 1 ) );
			//  レベルが上がったら攻撃力全体倍率を上昇
			gameData.strength = gameData.lv;
			//  レベルが上がったら武器ダメージにstrengthの倍率を掛けた値（切り捨て）をatkへ代入
			gameData.atk = (Mathf.FloorToInt ( gameData.weaponDamage + ( gameData.weaponDamage * ( gameData.strength * 0.05f ) ) ));
		}
	}

	/// <summary>
	/// ストーリーフラグ用のウィンドウを出現
	/// </summary>
	public void CallStoryFlgWindow()
	{
		Instantiate ( this.storyFlgWindow );
	}

	/// <summary>
	/// クリアステージフラグ用のウィンドウを出現
	/// </summary>
	public void CallClearStageFlgWindow()
	{
		Instantiate ( this.clearStageFlgWindow );
	}

	/// <summary>
	/// 全てのデータを初期化するウィンドウを出現
	/// </summary>
	public void CallAllResetWindow()
	{
		Instantiate ( this.allResetWindow );
	}

	/// <summary>
	/// op・edウィンドウを出現
	/// </summary>
	public void CallOpEdWindow()
	{
		Instantiate ( this.op_edWindow );
	}

	/// <summary>
	/// ゲームデータをセーブする
	/// </summary>
	public void GameDataSave()
	{
		gameData.Save();
	}

}
