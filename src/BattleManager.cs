/*
 * Runs one battle floor. Awake reads the floor's spawn table from Constant by reflection, and
 * Start spawns the opening wave. While the status is PLAYING, Update spawns small enemies on a
 * timer and middle enemies below a live-count limit. DecreaseTargetNumber counts kills down and,
 * at zero, calls the stage boss on the last floor or clears the floor. Tallies for the result are
 * kept in fields here, while kill counts go straight into GameData.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルの進行を管理する。フロアの敵の出現、目標数、ボスの呼び出し、クリアとゲームオーバー、
/// リザルトが読む集計（経験値・ゴールド・アイテム・コンボ・最大ダメージ）を持つ。
/// </summary>
public class BattleManager : MonoBehaviour
{
	GameData gameData;
	BattleUIManager battleUiManager;

	public enum GAME_STATUS
	{
		READY,		// タップでスタート待ち
		PLAYING,
		PAUSE,
		CLEAR,
		RESULT,
		GAMEOVER,
	}
	public GAME_STATUS game_status;

	public enum BOSS_FLOOR_STATUS
	{
		NONE,		// 雑魚戦
		CALLINGBOSS,
		BOSS,
	}
	public BOSS_FLOOR_STATUS boss_floor_status;

	public bool playerCollisionFlg = true;
	public bool enemyDamageEffectFlg = true;
	public bool enemyDamageDisplayFlg = true;
	public bool continueFlg;

	// 敵のプレハブ。雑魚とボスはステージ番号順、中敵は出現ごとにランダム
	public GameObject[] smallEnemyPref;
	public GameObject[] middleEnemyPref;
	public GameObject[] bossPref;
	public GameObject dragonPref;
	public GameObject floorClearPref;
	public GameObject gameOverCanvasPref;

	// 0になるとフロアの敵が全滅（中敵はMIDDLE_ENEMY_POINT、雑魚は1）
	public int targetNumber;

	// リザルト用の集計
	public int getExp;
	public int getGold;
	public int getItem;
	public int maxcombo;
	public int maxdamage;
	public int comboCounter;
	public int comboBonusNumber;

	// フロアの出現テーブル
	int smallRest;
	int middleRest;
	int smallStartPop;
	int middleStartPop;
	int middlePopLimit;
	float smallPopInterval;
	float middlePopInterval;
	float smallPopCount;
	float middlePopCount;
	bool bossFloorFlg;
	List<GameObject> middleEnemies = new List<GameObject>();

	void Awake()
	{
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
		battleUiManager = GameObject.Find("Canvas").GetComponent<BattleUIManager>();
		// The status starts at READY, so Update spawns nothing until something sets PLAYING.
		game_status = GAME_STATUS.READY;
		// The table is read in Awake so that smallStartPop and middleStartPop are set before Start
		// uses them.
		DecideFloorTable();
	}

	void Start()
	{
		SelectBGM();

		// 最初の敵はまとめて出す
		for (int i = 0; i < smallStartPop; i++)
		{
			// Each opening pop also decrements smallRest or middleRest, so the opening wave counts
			// toward the floor's totals.
			PopSmallEnemy();
		}
		for (int i = 0; i < middleStartPop; i++)
		{
			PopMiddleEnemy();
		}
	}

	void Update()
	{
		if (game_status != GAME_STATUS.PLAYING)
		{
			return;
		}

		// 間隔が1フレームより短い時は1フレームで何体も出す
		if (smallRest > 0)
		{
			// Example: an interval of 0.01 and a 0.05 s frame give five pops in one frame, and the
			// leftover time stays in smallPopCount.
			smallPopCount += Time.deltaTime;
			while (smallRest > 0 && smallPopCount >= smallPopInterval)
			{
				smallPopCount -= smallPopInterval;
				PopSmallEnemy();
			}
		}

		// 中敵は生きている数が上限未満の時だけ出す
		middleEnemies.RemoveAll(enemy => enemy == null);
		// A destroyed enemy compares equal to null in Unity, so after RemoveAll the count is the
		// number still alive.
		if (middleRest > 0 && middleEnemies.Count < middlePopLimit)
		{
			middlePopCount += Time.deltaTime;
			if (middlePopCount >= middlePopInterval)
			{
				// Resetting to 0 instead of subtracting drops the excess, so at most one middle
				// enemy appears per interval.
				middlePopCount = 0;
				PopMiddleEnemy();
			}
		}
	}

	/// <summary>
	/// Constant.STAGEn_FLOORm_* からこのフロアの行を読む。6ステージ目は行がなく、ドラゴンだけ。
	/// </summary>
	void DecideFloorTable()
	{
		int floor = gameData.battleFloor;
		// With no row, every count and targetNumber stay 0 and bossFloorFlg stays false.
		if (FloorValue(floor, "SMALL_ENEMY_NUMBER") == null)
		{
			return;
		}

		// Each boxed value is unboxed to its exact type, so these Constant fields must be int or
		// float as cast here or the cast throws.
		smallRest = (int)FloorValue(floor, "SMALL_ENEMY_NUMBER");
		middleRest = (int)FloorValue(floor, "MIDDLE_ENEMY_NUMBER");
		smallStartPop = (int)FloorValue(floor, "SMALL_ENEMY_START_POP_NUMBER");
		middleStartPop = (int)FloorValue(floor, "MIDDLE_ENEMY_START_POP_NUMBER");
		middlePopLimit = (int)FloorValue(floor, "MIDDLE_ENEMY_POP_LIMIT");
		smallPopInterval = (float)FloorValue(floor, "SMALL_ENEMY_POP_INTERVAL");
		middlePopInterval = (float)FloorValue(floor, "MIDDLE_ENEMY_POP_INTERVAL");

		// For example, 20 small and 3 middle enemies give 20 + 3 × MIDDLE_ENEMY_POINT.
		targetNumber = smallRest + middleRest * Constant.MIDDLE_ENEMY_POINT;
		// コンボはフロアの目標数でB、1.5倍でAランク
		comboBonusNumber = targetNumber;
		// 次のフロアの行がなければステージ最後のボスフロア
		bossFloorFlg = FloorValue(floor + 1, "SMALL_ENEMY_NUMBER") == null;
	}

	object FloorValue(int floor, string name)
	{
		// Stage and floor are zero-based in GameData but one-based in the field names. For
		// example, battleStage 0 and floor 2 read STAGE1_FLOOR3_SMALL_ENEMY_NUMBER; a field that
		// does not exist gives null.
		var field = typeof(Constant).GetField("STAGE" + (gameData.battleStage + 1) + "_FLOOR" + (floor + 1) + "_" + name);
		return field == null ? null : field.GetValue(null);
	}

	void PopSmallEnemy()
	{
		smallRest--;
		// Small enemies use the prefab at the battleStage index.
		Instantiate(smallEnemyPref[gameData.battleStage], RandomPosition(Constant.SMALL_ENEMY_MIN_POSITION, Constant.SMALL_ENEMY_MAX_POSITION), Quaternion.identity);
	}

	void PopMiddleEnemy()
	{
		middleRest--;
		// The int overload of Random.Range excludes its upper bound, so the index stays inside the
		// array and every prefab can be picked.
		GameObject pref = middleEnemyPref[Random.Range(0, middleEnemyPref.Length)];
		middleEnemies.Add(Instantiate(pref, RandomPosition(Constant.MIDDLE_ENEMY_MIN_POSITION, Constant.MIDDLE_ENEMY_MAX_POSITION), Quaternion.identity));
	}

	Vector3 RandomPosition(float[] min, float[] max)
	{
		// Index 0 of min and max bounds x and index 1 bounds y; z is always 0.
		return new Vector3(Random.Range(min[0], max[0]), Random.Range(min[1], max[1]), 0);
	}

	/// <summary>
	/// 敵を倒した時に目標数を減らす。0でボスフロアはボスを呼び、それ以外はクリア。
	/// </summary>
	public void DecreaseTargetNumber(int point)
	{
		targetNumber -= point;

		// This acts only while boss_floor_status is NONE, so once a boss is called, kills trigger
		// neither a clear nor a second boss. The clamp stops an overshoot going below 0.
		if (targetNumber <= 0 && boss_floor_status == BOSS_FLOOR_STATUS.NONE)
		{
			targetNumber = 0;
			if (bossFloorFlg)
			{
				CallBoss(bossPref[gameData.battleStage]);
			}
			else
			{
				ClearAction();
			}
		}
	}

	void CallBoss(GameObject pref)
	{
		// The status changes before SelectBGM so that the boss track is chosen.
		boss_floor_status = BOSS_FLOOR_STATUS.CALLINGBOSS;
		Instantiate(pref);
		SelectBGM();
		// ボスバーが満ちるとBOSSになる
		battleUiManager.DecideBossSliderMaxValue();
		battleUiManager.IncreaseBossSliderValueAction();
	}

	// 6ステージ目（ストーリー8を見た後）のラスボス
	public void CallDragonAction()
	{
		CallBoss(dragonPref);
	}

	public void SelectBGM()
	{
		if (boss_floor_status == BOSS_FLOOR_STATUS.NONE)
		{
			SoundManager.Instance.PlayBGM(SoundManager.ENUM_BGM.BATTLE, 0.6f, true);
		}
		else
		{
			SoundManager.Instance.PlayBGM(SoundManager.ENUM_BGM.BOSS, 0.6f, true);
		}
	}

	/// <summary>
	/// フロアクリア。プラナリアはHP0以下の間は何度も呼ぶので、プレイ中の一度だけ受け付ける。
	/// </summary>
	public void ClearAction()
	{
		if (game_status != GAME_STATUS.PLAYING)
		{
			return;
		}
		game_status = GAME_STATUS.CLEAR;
		// The running combo is saved first so that maxcombo includes it at the moment of clearing.
		SaveComboCount();
		Instantiate(floorClearPref);
	}

	public void CallGameOverWindow()
	{
		game_status = GAME_STATUS.GAMEOVER;
		// コンティニューで再開する
		iTween.Pause(GameObject.FindGameObjectWithTag("MainCamera").gameObject);
		Instantiate(gameOverCanvasPref);
	}

	public void GetExpAction(int exp)
	{
		getExp += exp;
	}

	public void SaveDamage(long dmg)
	{
		if (maxdamage < dmg)
		{
			maxdamage = (int)dmg;
		}
	}

	public void ComboCount()
	{
		comboCounter++;
		// Every change to comboCounter, here and in ResetComboCounter, is passed to the UI so the
		// counter colour follows the count.
		battleUiManager.ChangeComboCounterColor(comboCounter);
	}

	public void SaveComboCount()
	{
		if (maxcombo < comboCounter)
		{
			maxcombo = comboCounter;
		}
	}

	public void ResetComboCounter()
	{
		comboCounter = 0;
		battleUiManager.ChangeComboCounterColor(comboCounter);
	}

	public void KillMobCount()
	{
		gameData.killMob++;
	}

	public void KillBossCount()
	{
		gameData.killBoss++;
	}
}
