/*
 * Treant boss attack loop. While PLAYING on the boss floor, time builds up toward a random
 * interval from attackIntervalRange. When it is reached, counting stops, the boss is marked
 * attacking, and the spread or aimed pattern is chosen by distance. Then the Attack trigger fires.
 * The Attack clip's events call AttackAction to spawn acorns and AfterAttackAction to resume
 * counting.
 */
using UnityEngine;

/// <summary>
/// トレントの攻撃。インターバルごとにどんぐりを撃つ。プレイヤーが近い時は周囲8方向、離れている時はプレイヤーへ3方向。
/// </summary>
public class TreantAttackAction : MonoBehaviour
{
	BattleManager battleManager;
	BossManager bossManager;
	Animator animator;

	//**プレハブ関係**//
	public GameObject attackPref;
	public float acornSpeed;

	public float[] attackIntervalRange;
	public float attackinterval;
	public float attackcount;
	public bool attackintervalflg;

	//**近距離とみなす距離**//
	public float shortrange;

	public enum ATTACK_TYPE_STATUS
	{
		NONE,
		AIMED,
		SPREAD
	}
	public ATTACK_TYPE_STATUS attack_type_status;

	void Start()
	{
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
		bossManager = GetComponent<BossManager>();
		animator = GetComponent<Animator>();

		// Random.Range with floats can return either end, so even the first attack comes at a
		// random time.
		attackinterval = Random.Range(attackIntervalRange[0], attackIntervalRange[1]);
	}

	void Update()
	{
		if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING
				&& battleManager.boss_floor_status == BattleManager.BOSS_FLOOR_STATUS.BOSS)
		{
			AttackInterval();
		}
	}

	private void AttackInterval()
	{
		// AfterAttackActionがフラグを戻すまでは数えない
		if (!attackintervalflg)
		{
			attackcount += Time.deltaTime;
			// attackcount goes back to 0, so any overshoot past the interval is dropped.
			if (attackcount >= attackinterval)
			{
				// The flag stops counting until AfterAttackAction clears it at the end of the
				// clip.
				attackintervalflg = true;
				attackcount = 0;
				attackinterval = Random.Range(attackIntervalRange[0], attackIntervalRange[1]);
				bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.ATTACK;

				AttackWaitingAction();
			}
		}
	}

	private void AttackWaitingAction()
	{
		// Below shortrange all eight directions are used; at shortrange or beyond, three shots aim
		// at the player.
		if (bossManager.distance.magnitude < shortrange)
		{
			attack_type_status = ATTACK_TYPE_STATUS.SPREAD;
		}
		else
		{
			attack_type_status = ATTACK_TYPE_STATUS.AIMED;
		}

		animator.SetTrigger("Attack");
	}

	// Attackアニメーションのイベントで呼ばれる
	private void AttackAction()
	{
		switch (attack_type_status)
		{
			case ATTACK_TYPE_STATUS.AIMED:
				// プレイヤーの方向と、その左右20度
				float angle = Mathf.Atan2(bossManager.movement.y, bossManager.movement.x) * 180 / Mathf.PI;
				for (int i = -1; i <= 1; i++)
				{
					CallAcorn(angle + 20 * i);
				}
				break;

			case ATTACK_TYPE_STATUS.SPREAD:
				// Eight shots at 0, 45, …, 315 degrees.
				for (int i = 0; i < 8; i++)
				{
					CallAcorn(45 * i);
				}
				break;
		}
	}

	private void CallAcorn(float angle)
	{
		GameObject acornObj = Instantiate(attackPref, transform.position, Quaternion.identity);
		AcornAttack acorn = acornObj.GetComponent<AcornAttack>();
		// Degrees to a unit vector: 90 gives about (0, 1, 0).
		acorn.direction = new Vector3(Mathf.Cos(angle * Mathf.PI / 180), Mathf.Sin(angle * Mathf.PI / 180), 0);
		acorn.speed = acornSpeed;
		acorn.radian = angle;
		// Each acorn takes the boss's attack power at firing time.
		acorn.attackpower = bossManager.attackpower;
	}

	// Attackアニメーションの最後のイベントで呼ばれる
	public void AfterAttackAction()
	{
		animator.SetTrigger("Waiting");
		attackintervalflg = false;
		attack_type_status = ATTACK_TYPE_STATUS.NONE;
		bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.NONE;
	}
}
