using UnityEngine;

public class GameDataAllReset : MonoBehaviour {

	// game data
	private GameData gameData;

	// Use this for initialization
	void Start () {
		// Runs in Start, so the object must be spawned into a scene with tagged FrontWindowPlace
		// and GameData objects, or the lookup throws.
		transform.SetParent ( GameObject.FindGameObjectWithTag ( "FrontWindowPlace" ).transform, false );
		this.gameData = GameObject.FindGameObjectWithTag ( "GameData" ).GetComponent <GameData>();
	}

	/// <summary>
	/// Nothing here calls Save, so the reset lives only in memory until saved; loading "Opening"
	/// ends the current scene.
	/// </summary>
	public void ResetAll()
	{
		gameData.openingFlg = false;
		gameData.tutorialFlg = new bool[5] {false, false, false, false, false};
		gameData.endingFlg = false;
		gameData.lv = 1; // レベル
		gameData.exp = 0; // 経験値
		// Equals 100 for level 1, the same base that LilyDebug's level-up loop adds table steps
		// onto.
		gameData.nextLv = 100 + ( 0 * 2 );  // 次のレベルアップに必要な値
		gameData.gold = 0; // お金
		gameData.maxHp = 100;  // HPの最大値
		gameData.hp = 100;  // HPの初期値
		gameData.maxSp = 50;	// SPの最大値
		gameData.sp = 50;	// SPの初期値
		gameData.spRegene = 0.5f;    // 戦闘時スキルポイント補充
		// Equals 1 at level 1; LilyDebug sets strength to the level itself after a level-up.
		gameData.strength = (gameData.lv - 1)* 1 + 1;     // 攻撃力全体倍率の合計値
		gameData.equipWeaponNo = 0; // 装備している武器No
		gameData.equipWeaponName = "ポケットナイフ"; // 装備している武器名
		gameData.weaponDamage = 100; // 武器のダメージ
		gameData.equipTalismanNo = 0; // 装備しているタリスマンNo
		gameData.equipTalismanName = "家にあったタリスマン"; // 装備しているタリスマン名
		gameData.equipAmuletNo = 0; // 装備しているアミュレットNo
		gameData.equipAmuletName = "ルビーのアミュレット Lv1"; // 装備している防具名
		gameData.equipAmuletType = "A"; // 装備しているアミュレットタイプ
		gameData.equipAmuletLv = 1; // 装備しているアミュレットレベル
		gameData.equipAmuletOption1 = 1; // 装備しているアミュレットオプション1
		gameData.equipAmuletOption2 = 1; // 装備しているアミュレットオプション2
		// With strength 1 this is 105 + 105 * 0 = 105, though weaponDamage is set to 100 above;
		// LilyDebug's level-up formula derives atk from weaponDamage instead.
		gameData.atk = (int)(105 + (105 * (((float)gameData.strength - 1) * 0.05f))); // 攻撃力
		gameData.clearStage = 0;  // 現在クリアしているステージ
		gameData.storyFlg = new bool[11] 	// ストーリー進行フラグ
			{ 
				false, false, false, 
				false, false, false, 
				false, false, false, 
				false, false 
			};
		// Both stage flag grids and the rank grid are 6 areas by 5 stages each; keep the same
		// shape wherever they are indexed.
		gameData.stageFlg = new bool[6, 5] 		// 各ステージプレイフラグ
			{ 
				// 1-1 ~ 1-5
				{ false, false, false, false, false },
				// 2-1 ~ 2-5
				{ false, false, false, false, false },
				// 3-1 ~ 3-5
				{ false, false, false, false, false },
				// 4-1 ~ 4-5
				{ false, false, false, false, false },
				// 5-1 ~ 5-5
				{ false, false, false, false, false },
				// 6-1 ~ 6-5
				{ false, false, false, false, false },
			};
		gameData.clearStageFlg = new bool[6, 5] 	// 各ステージクリアフラグ
			{ 
				// 1-1 ~ 1-5
				{ false, false, false, false, false },
				// 2-1 ~ 2-5
				{ false, false, false, false, false },
				// 3-1 ~ 3-5
				{ false, false, false, false, false },
				// 4-1 ~ 4-5
				{ false, false, false, false, false },
				// 5-1 ~ 5-5
				{ false, false, false, false, false },
				// 6-1 ~ 6-5
				{ false, false, false, false, false },
			};
		gameData.eachStageRank = new int[6,5] 	// 各ステージクリアランク
			{ 
				// 城１
				{ 0, 0, 0, 0, 0 },
				// 城２
				{ 0, 0, 0, 0, 0 },
				// 城３
				{ 0, 0, 0, 0, 0 },
				// 北東洞穴
				{ 0, 0, 0, 0, 0 },
				// 北西洞穴
				{ 0, 0, 0, 0, 0 },
				// 悠久神殿
				{ 0, 0, 0, 0, 0 },
			};
	// Index 0 is the starting weapon, marked true so a new game starts already owning it.
	gameData.weaponSoldFlg = new bool[13] 	// 武器売却フラグ
			{ true, //ポケットナイフ
			  false, // カッパーダガー
			  false, // ブロンズショートソード
			  false, // アイアンソード
			  false, // アイアンロングソード
			  false, // スチールソード
			  false, // スチールロングソード
			  false, // チタンブレイド
			  false, // チタンロングブレイド
			  false, // タングステンソード
			  false, // 聖剣レオナ・スマラグティネイ
			  false, // 王の武器 エンヴィーライン
			  false,  // 王の武器 シュルツァラウス
			};
		gameData.talismanSoldFlg = new bool[12] 	// タリスマン売却フラグ
			{ true, //家にあったタリスマン
			  false, // アンダルシアのタリスマン
			  false, // 赤の盾
			  false, // 王の累檀
			  false, // オブシディアンの盾
			  false, // カシューの守り
			  false, // メタルシールド
			  false, // オーラのシールド
			  false, // ムーンパワーシールド
			  false, // 古のタリスマン
			  false, // 王妃の盾
			  false,
			};
		// Column 0 of each amulet row starts true, matching the level 1 amulet equipped above.
		gameData.amuletStepUpFlg = new bool[4, 5] 	// アミュレット強化フラグ
			{ 
				// ルビー
				{ true, false, false, false, false },
				// ガーネット
				{ true, false, false, false, false },
				// トパーズ
				{ true, false, false, false, false },
				// ダイヤモンド
				{ true, false, false, false, false },
			};
		gameData.activeStage = 0; // アクティブなステージ
		gameData.collectionHp = 0;	// 一般兵士討伐数
		gameData.collectionSp = 0;	// 傷を治した回数
		gameData.collectionSpReg = 0;	// SP回復スキル発動回数
		gameData.collectionAtk = 0;	// 攻撃スキルを与えたダメージ合計
		gameData.collectionSaAtk = 0;	// スキルを与えたダメージ合計
		gameData.collectionSaCha = 0;	// スキルを発動に変えたダメージ
		gameData.collectionExp = 0;	// 獲得経験値合計
		gameData.collectionGold = 0;	// 獲得金貨合計
		gameData.collectionItem = 0;	// 落とした武器 タリスマン 値段総数
		gameData.collectionBuyPrice = 0; // 落とした武器 タリスマン 値段総数
		gameData.playHour = 0;	// プレイ時間（時）
		gameData.playMinute = 0;	// プレイ時間（分）
		gameData.playSecond = 0;	// プレイ時間（秒）
		gameData.killBoss = 0;	// ボス討伐数
		gameData.killMob = 0;	// 雑魚討伐数
		gameData.totalGold = 0;	// 獲得金貨合計
		gameData.maxCombo = 0;	// 3分間キル数
		gameData.maxDmg = 0;	// 1戦闘での最大ダメージ
		// A fixed early date, so any current date counts as later than the last daily reward.
		gameData.DailyRewardDate = new System.DateTime ( 2000, 1, 1 );
		gameData.shieldButtonPositionFlg = true;

		//初期ロード画面へ移動
		UnityEngine.SceneManagement.SceneManager.LoadScene("Opening");
	}

	/// <summary>
	/// 自身を削除する。
	/// FrontWindowPlaceに表示した自分自身を削除し、ウィンドウを閉じる対応のときなどに使用する。
	/// </summary>
	public void DestroyObj()
	{
		// 自身を削除する
		Destroy ( gameObject );
	}

}
