using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The bosses — BossManager, BossMovement, the boss attacks and the boss prefabs, on each stage's last floor
public class BossTests : System.IDisposable
{
	// the floor rows some tests shorten (Constant's fields are static), put back after each test
	readonly List<(FieldInfo field, object value)> saved = new List<(FieldInfo, object)>();

	public void Dispose()
	{
		foreach (var (field, value) in saved)
		{
			field.SetValue(null, value);
		}
	}

	static BattleManager Bm => Game.Get<BattleManager>("BattleManager");
	static CharaManager Player => Game.Get<CharaManager>("Player");
	static Slider BossBar => Game.Find("Canvas").GetComponent<BattleUIManager>().bossSlider;
	static List<BossManager> Bosses => GameObject.FindGameObjectsWithTag("Boss").Select(b => b.GetComponent<BossManager>()).ToList();

	// the last floor of a stage (zero-based) with one small enemy and no middle ones, started; that enemy killed
	BossManager BossFloor(int stage, int floor)
	{
		string row = "STAGE" + (stage + 1) + "_FLOOR" + (floor + 1) + "_";
		foreach (string name in new[] { "SMALL_ENEMY_NUMBER", "SMALL_ENEMY_START_POP_NUMBER", "MIDDLE_ENEMY_NUMBER", "MIDDLE_ENEMY_START_POP_NUMBER" })
		{
			FieldInfo field = typeof(Constant).GetField(row + name);
			saved.Add((field, field.GetValue(null)));
			field.SetValue(null, name.StartsWith("SMALL") ? 1 : 0);
		}
		Game.Start("Battle");
		GameData data = Game.Get<GameData>("GameData");
		data.battleStage = stage;
		data.battleFloor = floor;
		Engine.LoadScene("Battle");
		Game.Wait(0.1f);
		Game.Tap("Waiting");
		Game.Wait(1.2f);
		Assert.Null(Game.Get<BossManager>("Boss"));

		SmallEnemyManager mob = Game.Find("MobPlace").GetComponentInChildren<SmallEnemyManager>();
		mob.SpecialAttackDamege((long)mob.hp);
		Game.Wait(0.5f);
		return Game.Get<BossManager>("Boss");
	}

	// holds the finger and swipes on the spot with the player kept on the boss: the player's attacks hit it
	static void AttackBoss(BossManager boss, float seconds)
	{
		Engine.TouchDown(200, 400);
		for (int i = 0; i < seconds * 30 && boss != null; i++)
		{
			Player.transform.position = boss.transform.position;
			Engine.TouchMove(i % 2 == 0 ? 230 : 200, 400);
			Engine.Step();
		}
		Engine.TouchUp();
		Engine.Step();
	}

	[Fact]
	public void ClearingABossFloorsTargetCallsTheBossWhoseBarFillsAndStartsTheFight()
	{
		BossManager treant = BossFloor(0, 2);

		Assert.NotNull(treant.GetComponent<TreantAttackAction>());
		Assert.Equal(BattleManager.BOSS_FLOOR_STATUS.CALLINGBOSS, Bm.boss_floor_status);
		Assert.Equal((float)treant.MaxHp, BossBar.maxValue);
		Vector3 start = treant.transform.position;
		Game.Wait(1f);
		Assert.True(BossBar.value < BossBar.maxValue);
		Assert.Equal(start, treant.transform.position);

		Game.Wait(1.2f);
		Assert.Equal(BattleManager.BOSS_FLOOR_STATUS.BOSS, Bm.boss_floor_status);
		Assert.Equal(BossBar.maxValue, BossBar.value);
		// the fight: it moves about inside its bounds between attacks
		Player.continueInvincibleFlg = true;
		var seen = new HashSet<Vector3>();
		for (int i = 0; i < 120; i++)
		{
			Engine.Step();
			Vector3 p = treant.transform.position;
			seen.Add(p);
			Assert.InRange(p.x, Constant.BOSS_MIN_POSITION[0], Constant.BOSS_MAX_POSITION[0]);
			Assert.InRange(p.y, Constant.BOSS_MIN_POSITION[1], Constant.BOSS_MAX_POSITION[1]);
		}
		Assert.True(seen.Count > 10);
	}

	[Fact]
	public void TheBossAttacksThePlayer()
	{
		BossManager treant = BossFloor(0, 2);
		Game.Wait(2.2f);
		int hp = Player.hp;
		for (int i = 0; i < 300 && Player.hp == hp; i++)
		{
			Engine.Step();
		}
		// an acorn thrown at the player hits and bursts
		Assert.Equal(hp - treant.attackpower, Player.hp);
		Assert.NotNull(Game.Find("AcornDestroy(Clone)"));
	}

	[Fact]
	public void ThePlayersAttacksBringTheBossHpDownAndTheBarWithIt()
	{
		BossManager treant = BossFloor(0, 2);
		Game.Wait(2.2f);
		Player.continueInvincibleFlg = true;
		Bm.maxdamage = 0;
		AttackBoss(treant, 1f);

		long atk = Player.attackPower;
		Assert.True(treant.hp < treant.MaxHp);
		Assert.Equal(0, (treant.MaxHp - treant.hp) % atk);
		Assert.Equal((float)treant.hp, BossBar.value);
		Assert.Equal(atk, Bm.maxdamage);
		Assert.True(Bm.comboCounter > 1);
	}

	[Fact]
	public void ADefeatedBossStopsPaysItsRewardsAfterItsDefeatAndClearsTheFloor()
	{
		BossManager dullahan = BossFloor(2, 4);
		Game.Wait(2.2f);
		Player.continueInvincibleFlg = true;
		// killed in the middle of one of its attacks
		for (int i = 0; i < 300 && dullahan.boss_attack_status == BossManager.BOSS_ATTACK_STATUS.NONE; i++)
		{
			Engine.Step();
		}
		int exp = Bm.getExp, gold = Bm.getGold;
		dullahan.hp = 1;
		AttackBoss(dullahan, 0.2f);

		Assert.Equal(BattleManager.GAME_STATUS.PLAYING, Bm.game_status);
		Assert.False(dullahan.GetComponent<DullahanAttackAction>().enabled);
		Assert.Equal(exp, Bm.getExp);
		Game.Wait(1f);

		Assert.Null(Game.Get<BossManager>("Boss"));
		Assert.Equal(BattleManager.GAME_STATUS.CLEAR, Bm.game_status);
		Assert.Equal(exp + dullahan.exp, Bm.getExp);
		Assert.Equal(gold + dullahan.gold, Bm.getGold);
		Assert.Equal(1, Game.Get<GameData>("GameData").killBoss);
		Assert.NotNull(Game.Find("FloorClearDisplay(Clone)"));
	}

	[Fact]
	public void PlanariaSplitsIntoFourOnEachDefeatAndTheFloorClearsWhenTheLastPieceGoes()
	{
		BossManager first = BossFloor(4, 4);
		PlanariaManager planaria = first.GetComponent<PlanariaManager>();
		Assert.Equal(planaria.MaxHp / 4, first.hp);
		Assert.Equal((float)planaria.MaxHp, BossBar.maxValue);
		int exp = Bm.getExp;
		Game.Wait(2.2f);
		Player.continueInvincibleFlg = true;

		// each piece killed by special attacks splits in four with the stats its parent gives; the fourth form pays
		int[] pieces = { 1, 4, 16, 64 };
		for (int form = 0; form < 4; form++)
		{
			List<BossManager> bosses = Bosses;
			Assert.Equal(pieces[form], bosses.Count);
			Assert.All(bosses, b => Assert.Equal(planaria.MaxHp / (4 << (2 * form)), b.hp));
			Assert.All(bosses, b => Assert.Equal(planaria.attackpower >> form, b.attackpower));
			Assert.Equal(BattleManager.GAME_STATUS.PLAYING, Bm.game_status);
			foreach (BossManager b in bosses)
			{
				b.SpecialAttackDamege((long)b.hp + 5);
			}
			Game.Wait(0.6f);
		}

		Assert.Empty(Bosses);
		Assert.Equal(0f, BossBar.value);
		Assert.Equal(BattleManager.GAME_STATUS.CLEAR, Bm.game_status);
		Assert.Equal(64, Game.Get<GameData>("GameData").killBoss);
		Assert.Equal(exp + planaria.exp, Bm.getExp);
	}

	[Fact]
	public void APlanariaPieceOverkilledLeavesTheBarAtTheOthersHp()
	{
		BossManager first = BossFloor(4, 4);
		double maxHp = first.GetComponent<PlanariaManager>().MaxHp;
		Game.Wait(2.2f);
		first.SpecialAttackDamege((long)maxHp);
		Game.Wait(0.6f);

		// the bar loses only the piece's quarter; the three forms to come still hold the rest
		Assert.Equal(4, Bosses.Count);
		Assert.Equal((float)(maxHp * 3 / 4), BossBar.value);
		Assert.Equal(BattleManager.GAME_STATUS.PLAYING, Bm.game_status);
	}

	[Fact]
	public void TheEvileyeAttacksOnceForEachWaitAndGoesBackToWaiting()
	{
		BossManager evileye = BossFloor(1, 4);
		BossMovement movement = evileye.GetComponent<BossMovement>();
		Game.Wait(2.2f);
		Player.continueInvincibleFlg = true;

		int attacks = 0;
		for (int i = 0; i < 30 * 12; i++)
		{
			var before = evileye.boss_attack_status;
			Engine.Step();
			if (before == BossManager.BOSS_ATTACK_STATUS.NONE && evileye.boss_attack_status == BossManager.BOSS_ATTACK_STATUS.ATTACK)
			{
				attacks++;
				Engine.Step();
				Assert.Equal(BossMovement.TYPE2_MOVEMENT_STATUS.ATTACKING, movement.type2_movement_status);
			}
		}
		// each attack ends (a ball, a beam or a cleave) and the next one comes after a new wait
		Assert.True(attacks >= 3);

		// with the boss high and the player below it, above the origin, all four balls head down to the player
		evileye.transform.position = new Vector3(0f, 1.77f);
		Player.transform.position = new Vector3(0f, 1.1f);
		List<GameObject> earlier = Engine.Objects.ToList();
		evileye.SendMessage("EnergyBallAction");
		Engine.Step();
		List<EnergyBall> balls = Engine.Objects.Except(earlier).Select(g => g.GetComponent<EnergyBall>()).Where(b => b != null).ToList();
		Assert.Equal(4, balls.Count);
		Assert.All(balls, b => Assert.True(b.direction.y < 0));
	}

	[Fact]
	public void TheDragonComesInOnStageSixAfterStoryEight()
	{
		Game.Start("Battle");
		GameData data = Game.Get<GameData>("GameData");
		data.battleStage = 5;
		data.battleFloor = 0;
		Engine.LoadScene("Battle");
		Game.Wait(0.1f);

		// story 8 first: start waits for it
		Game.Tap("Waiting");
		Game.Wait(1.2f);
		Assert.Null(Game.Get<BossManager>("Boss"));
		while (Game.Find("btnStory") != null)
		{
			Game.Tap("btnStory");
			Engine.Step();
		}
		Assert.True(data.storyFlg[8]);
		Game.Tap("Waiting");
		Game.Wait(1.2f);

		BossManager dragon = Game.Get<BossManager>("Boss");
		Assert.NotNull(dragon.GetComponent<DragonAttackAction>());
		Assert.Equal(BattleManager.BOSS_FLOOR_STATUS.CALLINGBOSS, Bm.boss_floor_status);
		Game.Wait(2.2f);
		Assert.Equal(BattleManager.BOSS_FLOOR_STATUS.BOSS, Bm.boss_floor_status);
		// it attacks and each attack hands the turn back
		Player.continueInvincibleFlg = true;
		int attacks = 0;
		for (int i = 0; i < 30 * 10; i++)
		{
			var before = dragon.boss_attack_status;
			Engine.Step();
			attacks += before == BossManager.BOSS_ATTACK_STATUS.ATTACK && dragon.boss_attack_status == BossManager.BOSS_ATTACK_STATUS.NONE ? 1 : 0;
		}
		Assert.True(attacks >= 2);
	}
}
