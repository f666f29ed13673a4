using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle floor — BattleManager, the enemies, the player's attack, shield and special attack, in the Battle scene
public class BattleTests : System.IDisposable
{
	// floor tables some tests shorten (Constant's fields are static), put back after each test
	readonly int[] table = { Constant.STAGE1_FLOOR1_SMALL_ENEMY_NUMBER, Constant.STAGE1_FLOOR1_SMALL_ENEMY_START_POP_NUMBER,
		Constant.STAGE1_FLOOR3_SMALL_ENEMY_NUMBER, Constant.STAGE1_FLOOR3_SMALL_ENEMY_START_POP_NUMBER };

	public void Dispose()
	{
		Constant.STAGE1_FLOOR1_SMALL_ENEMY_NUMBER = table[0];
		Constant.STAGE1_FLOOR1_SMALL_ENEMY_START_POP_NUMBER = table[1];
		Constant.STAGE1_FLOOR3_SMALL_ENEMY_NUMBER = table[2];
		Constant.STAGE1_FLOOR3_SMALL_ENEMY_START_POP_NUMBER = table[3];
	}

	static BattleManager Bm => Game.Get<BattleManager>("BattleManager");
	static CharaManager Player => Game.Get<CharaManager>("Player");

	// the Battle scene on a stage and floor (zero-based); GameData stays across the reload
	static void Battle(int stage = 0, int floor = 0)
	{
		Game.Start("Battle");
		GameData data = Game.Get<GameData>("GameData");
		data.battleStage = stage;
		data.battleFloor = floor;
		Engine.LoadScene("Battle");
		Game.Wait(0.1f);
	}

	// floor 1-1 with only `mobs` small enemies, all there from the start
	static void SmallFloor(int mobs)
	{
		Constant.STAGE1_FLOOR1_SMALL_ENEMY_NUMBER = mobs;
		Constant.STAGE1_FLOOR1_SMALL_ENEMY_START_POP_NUMBER = mobs;
		Battle();
	}

	static void Play()
	{
		Game.Tap("Waiting");
		Game.Wait(1.2f);
	}

	static List<T> Enemies<T>() where T : class => Game.Find("MobPlace").GetComponentsInChildren<T>().ToList();

	// holds the finger and swipes left and right: the player attacks on the spot, the small enemies kept on it
	static void Attack(float seconds)
	{
		Engine.TouchDown(200, 400);
		for (int i = 0; i < seconds * 30; i++)
		{
			foreach (SmallEnemyManager e in Enemies<SmallEnemyManager>())
			{
				e.transform.position = Player.transform.position;
			}
			Engine.TouchMove(i % 2 == 0 ? 230 : 200, 400);
			Engine.Step();
		}
		Engine.TouchUp();
		Engine.Step();
	}

	[Fact]
	public void TappingStartPlaysTheFloorAndTheEnemiesComeByItsTable()
	{
		Battle();
		// floor 1-1: 50 small, 25 at the start, then one every 0.5 s once playing
		Assert.Equal(BattleManager.GAME_STATUS.READY, Bm.game_status);
		Assert.Equal(50, Bm.targetNumber);
		Assert.Equal(25, Enemies<SmallEnemyManager>().Count);
		Vector3 first = Enemies<SmallEnemyManager>()[0].transform.position;
		Game.Wait(1f);
		Assert.Equal(25, Enemies<SmallEnemyManager>().Count);
		Assert.Equal(first, Enemies<SmallEnemyManager>()[0].transform.position);

		Player.continueInvincibleFlg = true;
		Play();
		Assert.Equal(BattleManager.GAME_STATUS.PLAYING, Bm.game_status);
		Game.Wait(2f);
		Assert.InRange(Enemies<SmallEnemyManager>().Count, 29, 30);
		Assert.NotEqual(first, Enemies<SmallEnemyManager>()[0].transform.position);
		Game.Wait(12f);
		Assert.Equal(50, Enemies<SmallEnemyManager>().Count);
		Game.Wait(1f);
		Assert.Equal(50, Enemies<SmallEnemyManager>().Count);
	}

	[Fact]
	public void AttacksKillTheEnemiesCountTheTargetDownAndTheClearedFloorOpensResult()
	{
		SmallFloor(2);
		Play();
		Assert.Equal(2, Bm.targetNumber);
		Attack(1.5f);

		Assert.Empty(Enemies<SmallEnemyManager>());
		Assert.Equal(0, Bm.targetNumber);
		Assert.Equal(BattleManager.GAME_STATUS.CLEAR, Bm.game_status);
		Assert.Equal(2, Bm.getExp);
		Assert.Equal(2, Bm.getGold);
		Assert.Equal(2, Game.Get<GameData>("GameData").killMob);
		// two hits each (hp 150, atk 105); the best combo is kept at the clear
		Assert.Equal(4, Bm.maxcombo);
		Assert.Equal(105, Bm.maxdamage);
		Assert.NotNull(Game.Find("FloorClearDisplay(Clone)"));

		Game.Wait(6f);
		Assert.NotNull(Game.Get<Result>("Result"));
		Assert.Equal(BattleManager.GAME_STATUS.RESULT, Bm.game_status);
	}

	[Fact]
	public void AHitOnThePlayerCostsHpAndResetsTheCombo()
	{
		SmallFloor(1);
		Play();
		Bm.comboCounter = 7;
		SmallEnemyManager mob = Enemies<SmallEnemyManager>()[0];
		mob.transform.position = Player.transform.position;
		Game.Wait(0.2f);

		Assert.Equal(Player.maxHp - mob.attackpower, Player.hp);
		Assert.Equal(0, Bm.comboCounter);
		Assert.Equal(7, Bm.maxcombo);
		Assert.Equal(mob.attackpower.ToString(), Game.Find("Damege(Clone)").GetComponentInChildren<UnityEngine.UI.Text>().text);
		// the next touch hurts only after MOB_ATTACK_INTERVAL
		Game.Wait(0.6f);
		Assert.Equal(Player.maxHp - mob.attackpower, Player.hp);
		Game.Wait(0.5f);
		Assert.Equal(Player.maxHp - 2 * mob.attackpower, Player.hp);
	}

	[Fact]
	public void WithTheShieldUpAHitCostsSpAndAnEmptyShieldBreaks()
	{
		SmallFloor(1);
		Play();
		Game.Tap("btnShield");
		Engine.Step();
		Assert.NotNull(Game.Find("Shield(Clone)"));
		SmallEnemyManager mob = Enemies<SmallEnemyManager>()[0];
		mob.transform.position = Player.transform.position;
		Game.Wait(0.2f);
		Assert.Equal(Player.maxHp, Player.hp);
		Assert.Equal(Player.maxSp - mob.attackpower, Player.sp);

		// 2 sp left: the shield takes 2, the other 3 go through, and it breaks
		Player.sp = 2;
		for (int i = 0; i < 60 && Game.Find("Shield(Clone)") != null; i++)
		{
			Engine.Step();
		}
		Assert.Null(Game.Find("Shield(Clone)"));
		Assert.True(Player.shieldbreakflg);
		Assert.Equal(0, Player.sp);
		Assert.Equal(Player.maxHp - (mob.attackpower - 2), Player.hp);
	}

	[Fact]
	public void PauseStopsTheFloorAndResumesIt()
	{
		Battle();
		Player.continueInvincibleFlg = true;
		Play();
		Game.Tap("btnStop");
		Engine.Step();
		Assert.Equal(BattleManager.GAME_STATUS.PAUSE, Bm.game_status);
		Assert.Equal(0f, Time.timeScale);
		int count = Enemies<SmallEnemyManager>().Count;
		Vector3 first = Enemies<SmallEnemyManager>()[0].transform.position;
		Game.Wait(1f);
		Assert.Equal(count, Enemies<SmallEnemyManager>().Count);
		Assert.Equal(first, Enemies<SmallEnemyManager>()[0].transform.position);

		Game.Tap("btnReturnBattle");
		Assert.Equal(BattleManager.GAME_STATUS.PLAYING, Bm.game_status);
		Assert.Equal(1f, Time.timeScale);
		Game.Wait(1f);
		Assert.True(Enemies<SmallEnemyManager>().Count > count);
		Assert.NotEqual(first, Enemies<SmallEnemyManager>()[0].transform.position);
	}

	[Fact]
	public void TheLastFloorOfAStageCallsItsBossInsteadOfClearing()
	{
		Constant.STAGE1_FLOOR3_SMALL_ENEMY_NUMBER = 1;
		Constant.STAGE1_FLOOR3_SMALL_ENEMY_START_POP_NUMBER = 1;
		Battle(0, 2);
		Play();
		Attack(1f);

		Assert.Equal(0, Bm.targetNumber);
		Assert.Equal(BattleManager.BOSS_FLOOR_STATUS.CALLINGBOSS, Bm.boss_floor_status);
		Assert.Equal(BattleManager.GAME_STATUS.PLAYING, Bm.game_status);
		Assert.NotNull(Game.Get<BossManager>("Boss"));
		Game.Wait(2.2f);
		Assert.Equal(BattleManager.BOSS_FLOOR_STATUS.BOSS, Bm.boss_floor_status);
	}

	[Fact]
	public void MiddleEnemiesComeOnlyWhileFewerThanTheLimitAreAlive()
	{
		// floor 4-4: 14 middle, 5 at the start, at most 5 alive, one every 3 s
		Battle(3, 3);
		Player.continueInvincibleFlg = true;
		Assert.Equal(500 + 14 * Constant.MIDDLE_ENEMY_POINT, Bm.targetNumber);
		Assert.Equal(5, Enemies<MiddleEnemyManager>().Count);
		Play();
		Game.Wait(4f);
		Assert.Equal(5, Enemies<MiddleEnemyManager>().Count);

		MiddleEnemyManager golem = Enemies<MiddleEnemyManager>()[0];
		golem.SpecialAttackDamege((long)golem.hp);
		Game.Wait(1f);
		Assert.Equal(4, Enemies<MiddleEnemyManager>().Count);
		Assert.Equal(500 + 13 * Constant.MIDDLE_ENEMY_POINT, Bm.targetNumber);
		Game.Wait(3f);
		Assert.Equal(5, Enemies<MiddleEnemyManager>().Count);
	}

	// a full charge held for 0.5 s and released; Fire's tap then lets the special attack out
	static void Charge()
	{
		Player.controltypeBChargecount = 100f;
		Engine.TouchDown(200, 400);
		Game.Wait(0.5f);
		Engine.TouchUp();
		Engine.Step();
	}

	static void Fire()
	{
		Engine.TouchDown(200, 400);
		Engine.Step();
		Engine.TouchUp();
	}

	[Fact]
	public void TheAreaSpecialAttackHurtsEnemiesAndLeavesAContinuesInvincibility()
	{
		SmallFloor(2);
		Play();
		List<SmallEnemyManager> mobs = Enemies<SmallEnemyManager>();
		mobs[0].transform.position = Player.transform.position;
		mobs[1].transform.position = Player.transform.position + new Vector3(1.5f, 0f, 0f);
		// a continue's 3 s, then a charged special attack (amulet A): hold, release, tap again
		Player.ChangeContinueInvincibleFlg1();
		Charge();
		Fire();
		Assert.NotNull(Game.Find("SpecialAttack1(Clone)"));
		Game.Wait(0.5f);

		// 105 x 3.5 = 367 kills the 150 hp mob on the player
		Assert.Equal(1, Bm.targetNumber);
		Assert.Equal(367, Bm.maxdamage);

		// the special attack's 0.5 s is over; the continue's 3 s still hold
		Game.Wait(0.5f);
		mobs[1].transform.position = Player.transform.position;
		Game.Wait(0.5f);
		Assert.Equal(Player.maxHp, Player.hp);
	}

	// amulet C, facing right and facing up: the beam hurts what is in front within its reach, not what is beside
	[Theory]
	[InlineData(1f, 0f)]
	[InlineData(0f, 1f)]
	public void TheBeamSpecialAttackReachesForwardInTheFacing(float x, float y)
	{
		SmallFloor(2);
		Game.Get<GameData>("GameData").equipAmuletType = "C";
		Engine.LoadScene("Battle");
		Game.Wait(0.1f);
		Play();
		Player.playerDirection = new Vector2(x, y);
		Charge();
		List<SmallEnemyManager> mobs = Enemies<SmallEnemyManager>();
		double hp = mobs[1].hp;
		mobs[0].transform.position = Player.transform.position + new Vector3(x, y) * 0.6f;
		mobs[1].transform.position = Player.transform.position + new Vector3(y, x) * 0.6f;
		Fire();
		Assert.NotNull(Game.Find("SpecialAttack3(Clone)"));
		Game.Wait(0.5f);

		// 105 x 3 = 315 kills the 150 hp mob in front
		Assert.Equal(315, Bm.maxdamage);
		Assert.Equal(1, Bm.targetNumber);
		Assert.Equal(hp, mobs[1].hp);
	}

	// a first tap reaches the scene after its Starts: on 4-5 story 5 has begun, so Waiting refuses it
	[Fact]
	public void AFirstTapOnFloor45WaitsUnderTheStory()
	{
		Game.Start("Battle");
		GameData data = Game.Get<GameData>("GameData");
		(data.battleStage, data.battleFloor) = (3, 4);
		Engine.LoadScene("Battle");
		Game.Tap("Waiting");
		Game.Wait(1.2f);
		Assert.True(Game.Find("Canvas").GetComponent<BattleUIManager>().storyFlg);
		Assert.Equal(BattleManager.GAME_STATUS.READY, Bm.game_status);
	}

	// a throwable pad gives the whole swipe while the finger is held, then coasts 90% a frame after the lift
	[Fact]
	public void TheThrowableTouchpadReportsTheSwipeWhileHeldAndCoastsAfterTheLift()
	{
		Battle();
		Game.Find("CNTouchpad").SetActive(false);
		new GameObject("ThrowablePad").AddComponent<CNThrowableTouchpad>();
		Engine.TouchDown(200, 400);
		Engine.Step();
		Engine.TouchMove(260, 400);
		Engine.Step();
		Assert.Equal(1f, CnControls.CnInputManager.GetAxis("Horizontal"));
		Engine.TouchUp();
		Engine.Step();
		Assert.Equal(0.9f, CnControls.CnInputManager.GetAxis("Horizontal"), 5);
	}
}
