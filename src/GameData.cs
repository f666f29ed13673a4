/*
 * Holds the whole save state as public fields that other scripts read and change directly. Load
 * gives every field a new-game default for any key that is missing, and Save writes each field
 * back under the same key name, so Load and Save must stay in step. Arrays are stored one element
 * per key, built from the field name and the indices, with sizes fixed in Load, so Save relies on
 * Load having run first. Bools are stored as 0 or 1 ints. The two long-based values, totalGold and
 * DailyRewardDate, are stored as decimal strings.
 */
using System;
using UnityEngine;

/// <summary>
/// セーブデータ。タグ「GameData」のオブジェクトに付き、シーンをまたいで1つ存在する。
/// Awakeで保存済みの内容を読み込み（無ければ新規ゲームの初期値）、Save()でPlayerPrefsへ書き込む。
/// </summary>
public class GameData : MonoBehaviour
{
	public bool openingFlg;		// オープニング閲覧フラグ
	public bool endingFlg;		// エンディング閲覧フラグ
	public bool[] tutorialFlg;	// チュートリアル進行フラグ
	public int lv;				// レベル
	public int exp;				// 経験値
	public int nextLv;			// 次のレベルアップに必要な経験値（累計）
	public int gold;			// お金
	/// <summary>
	/// Kept as a long and saved as a string, because PlayerPrefs has no long setter.
	/// </summary>
	public long totalGold;		// 獲得金貨合計
	public int maxHp;			// HPの最大値
	public int hp;				// HP
	public int maxSp;			// SPの最大値
	public int sp;				// SP
	/// <summary>
	/// The only float field, stored with GetFloat and SetFloat.
	/// </summary>
	public float spRegene;		// 戦闘時スキルポイント補充
	public int strength;		// 攻撃力全体倍率
	public int atk;				// 攻撃力
	public int weaponDamage;	// 武器のダメージ
	public int equipWeaponNo;
	public string equipWeaponName;
	public int equipTalismanNo;
	public string equipTalismanName;
	public int equipAmuletNo;
	public string equipAmuletName;
	public string equipAmuletType;
	public int equipAmuletLv;
	public int equipAmuletOption1;
	public int equipAmuletOption2;
	public int clearStage;		// 現在クリアしているステージ
	public int activeStage;		// アクティブなステージ
	public int battleStage;		// 挑戦中のステージ
	public int battleFloor;		// 挑戦中の階層
	public bool[] storyFlg;		// ストーリー進行フラグ
	public bool[,] stageFlg;		// 各ステージプレイフラグ
	public bool[,] clearStageFlg;	// 各ステージクリアフラグ
	public int[,] eachStageRank;	// 各ステージクリアランク
	public bool[] weaponSoldFlg;	// 武器売却フラグ
	public bool[] talismanSoldFlg;	// タリスマン売却フラグ
	public bool[,] amuletStepUpFlg;	// アミュレット強化フラグ
	public int collectionHp;
	public int collectionSp;
	public int collectionSpReg;
	public int collectionAtk;
	public int collectionSaAtk;
	public int collectionSaCha;
	public int collectionExp;
	public int collectionGold;
	public int collectionItem;
	public int collectionBuyPrice;
	public int playHour;		// プレイ時間（時）
	public int playMinute;		// プレイ時間（分）
	public int playSecond;		// プレイ時間（秒）
	public int killBoss;		// ボス討伐数
	public int killMob;			// 雑魚討伐数
	public int maxCombo;		// 最大コンボ
	public int maxDmg;			// 1戦闘での最大ダメージ
	/// <summary>
	/// Saved as its Ticks count in a string. A new game defaults to a fixed past date, so the first
	/// daily reward check finds an old date.
	/// </summary>
	public DateTime DailyRewardDate;	// デイリー報酬を受け取った日
	public bool shieldButtonPositionFlg;
	public bool muteBGM;		// BGMミュート設定

	void Awake()
	{
		// Keeps this object alive across scene loads. Scenes such as EndingManager create a new
		// one only when none tagged GameData exists.
		DontDestroyOnLoad ( gameObject );
		// Loading in Awake makes the values ready as soon as the object exists, including right
		// after Instantiate.
		Load ();
	}

	/// <summary>
	/// 保存済みの値を読み込む。キーが無ければ新規ゲームの初期値（GameDataAllReset.ResetAllと同じ）
	/// </summary>
	void Load()
	{
		openingFlg = GetBool ( "openingFlg", false );
		endingFlg = GetBool ( "endingFlg", false );
		lv = PlayerPrefs.GetInt ( "lv", 1 );
		exp = PlayerPrefs.GetInt ( "exp", 0 );
		// This default of 100 matches lv 1 × 100 in ExperienceTable.
		nextLv = PlayerPrefs.GetInt ( "nextLv", 100 );
		gold = PlayerPrefs.GetInt ( "gold", 0 );
		// A stored value that is not a valid integer string makes long.Parse throw, which stops
		// the rest of Load.
		totalGold = long.Parse ( PlayerPrefs.GetString ( "totalGold", "0" ) );
		maxHp = PlayerPrefs.GetInt ( "maxHp", 100 );
		hp = PlayerPrefs.GetInt ( "hp", 100 );
		maxSp = PlayerPrefs.GetInt ( "maxSp", 50 );
		sp = PlayerPrefs.GetInt ( "sp", 50 );
		spRegene = PlayerPrefs.GetFloat ( "spRegene", 0.5f );
		strength = PlayerPrefs.GetInt ( "strength", 1 );
		atk = PlayerPrefs.GetInt ( "atk", 105 );
		weaponDamage = PlayerPrefs.GetInt ( "weaponDamage", 100 );
		equipWeaponNo = PlayerPrefs.GetInt ( "equipWeaponNo", 0 );
		equipWeaponName = PlayerPrefs.GetString ( "equipWeaponName", "ポケットナイフ" );
		equipTalismanNo = PlayerPrefs.GetInt ( "equipTalismanNo", 0 );
		equipTalismanName = PlayerPrefs.GetString ( "equipTalismanName", "家にあったタリスマン" );
		equipAmuletNo = PlayerPrefs.GetInt ( "equipAmuletNo", 0 );
		equipAmuletName = PlayerPrefs.GetString ( "equipAmuletName", "ルビーのアミュレット Lv1" );
		equipAmuletType = PlayerPrefs.GetString ( "equipAmuletType", "A" );
		equipAmuletLv = PlayerPrefs.GetInt ( "equipAmuletLv", 1 );
		equipAmuletOption1 = PlayerPrefs.GetInt ( "equipAmuletOption1", 1 );
		equipAmuletOption2 = PlayerPrefs.GetInt ( "equipAmuletOption2", 1 );
		clearStage = PlayerPrefs.GetInt ( "clearStage", 0 );
		activeStage = PlayerPrefs.GetInt ( "activeStage", 0 );
		battleStage = PlayerPrefs.GetInt ( "battleStage", 0 );
		battleFloor = PlayerPrefs.GetInt ( "battleFloor", 0 );
		collectionHp = PlayerPrefs.GetInt ( "collectionHp", 0 );
		collectionSp = PlayerPrefs.GetInt ( "collectionSp", 0 );
		collectionSpReg = PlayerPrefs.GetInt ( "collectionSpReg", 0 );
		collectionAtk = PlayerPrefs.GetInt ( "collectionAtk", 0 );
		collectionSaAtk = PlayerPrefs.GetInt ( "collectionSaAtk", 0 );
		collectionSaCha = PlayerPrefs.GetInt ( "collectionSaCha", 0 );
		collectionExp = PlayerPrefs.GetInt ( "collectionExp", 0 );
		collectionGold = PlayerPrefs.GetInt ( "collectionGold", 0 );
		collectionItem = PlayerPrefs.GetInt ( "collectionItem", 0 );
		collectionBuyPrice = PlayerPrefs.GetInt ( "collectionBuyPrice", 0 );
		playHour = PlayerPrefs.GetInt ( "playHour", 0 );
		playMinute = PlayerPrefs.GetInt ( "playMinute", 0 );
		playSecond = PlayerPrefs.GetInt ( "playSecond", 0 );
		killBoss = PlayerPrefs.GetInt ( "killBoss", 0 );
		killMob = PlayerPrefs.GetInt ( "killMob", 0 );
		maxCombo = PlayerPrefs.GetInt ( "maxCombo", 0 );
		maxDmg = PlayerPrefs.GetInt ( "maxDmg", 0 );
		// The default is that date's Ticks turned into a string, so the same parse works on first
		// launch.
		DailyRewardDate = new DateTime ( long.Parse ( PlayerPrefs.GetString ( "DailyRewardDate", new DateTime ( 2000, 1, 1 ).Ticks.ToString () ) ) );
		shieldButtonPositionFlg = GetBool ( "shieldButtonPositionFlg", true );
		muteBGM = GetBool ( "muteBGM", false );

		// 配列は要素ごとのキー（名前+添字）で保存している
		tutorialFlg = new bool[5];
		for ( int i = 0; i < tutorialFlg.Length; i++ )
		{
			tutorialFlg [ i ] = GetBool ( "tutorialFlg" + i, false );
		}
		storyFlg = new bool[11];
		for ( int i = 0; i < storyFlg.Length; i++ )
		{
			storyFlg [ i ] = GetBool ( "storyFlg" + i, false );
		}
		// 初期装備（添字0）だけは購入済み
		weaponSoldFlg = new bool[13];
		for ( int i = 0; i < weaponSoldFlg.Length; i++ )
		{
			// Only index 0 defaults to true for a new game. Later indices stay false until they
			// are saved.
			weaponSoldFlg [ i ] = GetBool ( "weaponSoldFlg" + i, i == 0 );
		}
		talismanSoldFlg = new bool[12];
		for ( int i = 0; i < talismanSoldFlg.Length; i++ )
		{
			talismanSoldFlg [ i ] = GetBool ( "talismanSoldFlg" + i, i == 0 );
		}
		// A 6 by 5 grid. Each cell is keyed as name + i + "_" + j, for example "stageFlg2_3".
		stageFlg = new bool[6, 5];
		clearStageFlg = new bool[6, 5];
		eachStageRank = new int[6, 5];
		for ( int i = 0; i < 6; i++ )
		{
			for ( int j = 0; j < 5; j++ )
			{
				stageFlg [ i, j ] = GetBool ( "stageFlg" + i + "_" + j, false );
				clearStageFlg [ i, j ] = GetBool ( "clearStageFlg" + i + "_" + j, false );
				// A rank of 0 is the default for a stage that has never been saved.
				eachStageRank [ i, j ] = PlayerPrefs.GetInt ( "eachStageRank" + i + "_" + j, 0 );
			}
		}
		// 各アミュレットのLv1（列0）は所持済み
		amuletStepUpFlg = new bool[4, 5];
		for ( int i = 0; i < 4; i++ )
		{
			for ( int j = 0; j < 5; j++ )
			{
				// Column 0 defaults to true for each of the 4 rows. The other columns default to
				// false.
				amuletStepUpFlg [ i, j ] = GetBool ( "amuletStepUpFlg" + i + "_" + j, j == 0 );
			}
		}
	}

	/// <summary>
	/// 全ての値をPlayerPrefsへ保存する
	/// </summary>
	public void Save()
	{
		SetBool ( "openingFlg", openingFlg );
		SetBool ( "endingFlg", endingFlg );
		PlayerPrefs.SetInt ( "lv", lv );
		PlayerPrefs.SetInt ( "exp", exp );
		PlayerPrefs.SetInt ( "nextLv", nextLv );
		PlayerPrefs.SetInt ( "gold", gold );
		// Written as a decimal string so that Load's long.Parse can read it back.
		PlayerPrefs.SetString ( "totalGold", totalGold.ToString () );
		PlayerPrefs.SetInt ( "maxHp", maxHp );
		PlayerPrefs.SetInt ( "hp", hp );
		PlayerPrefs.SetInt ( "maxSp", maxSp );
		PlayerPrefs.SetInt ( "sp", sp );
		PlayerPrefs.SetFloat ( "spRegene", spRegene );
		PlayerPrefs.SetInt ( "strength", strength );
		PlayerPrefs.SetInt ( "atk", atk );
		PlayerPrefs.SetInt ( "weaponDamage", weaponDamage );
		PlayerPrefs.SetInt ( "equipWeaponNo", equipWeaponNo );
		PlayerPrefs.SetString ( "equipWeaponName", equipWeaponName );
		PlayerPrefs.SetInt ( "equipTalismanNo", equipTalismanNo );
		PlayerPrefs.SetString ( "equipTalismanName", equipTalismanName );
		PlayerPrefs.SetInt ( "equipAmuletNo", equipAmuletNo );
		PlayerPrefs.SetString ( "equipAmuletName", equipAmuletName );
		PlayerPrefs.SetString ( "equipAmuletType", equipAmuletType );
		PlayerPrefs.SetInt ( "equipAmuletLv", equipAmuletLv );
		PlayerPrefs.SetInt ( "equipAmuletOption1", equipAmuletOption1 );
		PlayerPrefs.SetInt ( "equipAmuletOption2", equipAmuletOption2 );
		PlayerPrefs.SetInt ( "clearStage", clearStage );
		PlayerPrefs.SetInt ( "activeStage", activeStage );
		PlayerPrefs.SetInt ( "battleStage", battleStage );
		PlayerPrefs.SetInt ( "battleFloor", battleFloor );
		PlayerPrefs.SetInt ( "collectionHp", collectionHp );
		PlayerPrefs.SetInt ( "collectionSp", collectionSp );
		PlayerPrefs.SetInt ( "collectionSpReg", collectionSpReg );
		PlayerPrefs.SetInt ( "collectionAtk", collectionAtk );
		PlayerPrefs.SetInt ( "collectionSaAtk", collectionSaAtk );
		PlayerPrefs.SetInt ( "collectionSaCha", collectionSaCha );
		PlayerPrefs.SetInt ( "collectionExp", collectionExp );
		PlayerPrefs.SetInt ( "collectionGold", collectionGold );
		PlayerPrefs.SetInt ( "collectionItem", collectionItem );
		PlayerPrefs.SetInt ( "collectionBuyPrice", collectionBuyPrice );
		PlayerPrefs.SetInt ( "playHour", playHour );
		PlayerPrefs.SetInt ( "playMinute", playMinute );
		PlayerPrefs.SetInt ( "playSecond", playSecond );
		PlayerPrefs.SetInt ( "killBoss", killBoss );
		PlayerPrefs.SetInt ( "killMob", killMob );
		PlayerPrefs.SetInt ( "maxCombo", maxCombo );
		PlayerPrefs.SetInt ( "maxDmg", maxDmg );
		PlayerPrefs.SetString ( "DailyRewardDate", DailyRewardDate.Ticks.ToString () );
		SetBool ( "shieldButtonPositionFlg", shieldButtonPositionFlg );
		SetBool ( "muteBGM", muteBGM );

		// These loops read the arrays Load created, so calling Save before Awake has run would hit
		// null arrays.
		for ( int i = 0; i < tutorialFlg.Length; i++ )
		{
			SetBool ( "tutorialFlg" + i, tutorialFlg [ i ] );
		}
		for ( int i = 0; i < storyFlg.Length; i++ )
		{
			SetBool ( "storyFlg" + i, storyFlg [ i ] );
		}
		for ( int i = 0; i < weaponSoldFlg.Length; i++ )
		{
			SetBool ( "weaponSoldFlg" + i, weaponSoldFlg [ i ] );
		}
		for ( int i = 0; i < talismanSoldFlg.Length; i++ )
		{
			SetBool ( "talismanSoldFlg" + i, talismanSoldFlg [ i ] );
		}
		// The literal bounds 6 and 5 must match the dimensions created in Load. Changing one
		// without the other would write missing cells or go out of range.
		for ( int i = 0; i < 6; i++ )
		{
			for ( int j = 0; j < 5; j++ )
			{
				SetBool ( "stageFlg" + i + "_" + j, stageFlg [ i, j ] );
				SetBool ( "clearStageFlg" + i + "_" + j, clearStageFlg [ i, j ] );
				PlayerPrefs.SetInt ( "eachStageRank" + i + "_" + j, eachStageRank [ i, j ] );
			}
		}
		for ( int i = 0; i < 4; i++ )
		{
			for ( int j = 0; j < 5; j++ )
			{
				SetBool ( "amuletStepUpFlg" + i + "_" + j, amuletStepUpFlg [ i, j ] );
			}
		}
		// Flushes the values to storage instead of waiting for the application to quit.
		PlayerPrefs.Save ();
	}

	// boolは0/1のintで保存する
	static bool GetBool( string key, bool defaultValue )
	{
		// Only a stored 1 reads as true. Any other stored int, such as 2, reads as false.
		return PlayerPrefs.GetInt ( key, defaultValue ? 1 : 0 ) == 1;
	}

	static void SetBool( string key, bool value )
	{
		// Writes true as 1 and false as 0, which GetBool reads back as the same bool.
		PlayerPrefs.SetInt ( key, value ? 1 : 0 );
	}
}
