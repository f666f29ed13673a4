/*
 * Runs the final boss's attack cycle. A timer counts to a random interval, marks the boss as
 * ATTACK, which also freezes BossMovement, draws a lot, picks an attack based on distance and
 * fires the Attack trigger. AttackAction spawns the attack prefabs, aims them with the angle from
 * Radius, and copies the power from BossManager. AfterAttackAction ends the attack: shockwave and
 * stonefall call it at once, and claw and breath wait for their objects to call back. The timer is
 * frozen until AfterAttackAction runs.
 */
using UnityEngine;

/// <summary>
/// 最終ボスのドラゴンの攻撃。インターバルごとに距離と抽選で爪、ブレス、衝撃波、落石から選ぶ。
/// 爪とブレスは消える時にAfterAttackActionを呼び、衝撃波と落石は出してすぐに次のインターバルへ戻る。
/// </summary>
public class DragonAttackAction : MonoBehaviour
{
	BattleManager battleManager;
	BossManager bossManager;
	Animator animator;

	//**抽選関係**//
	private const int SHORT_CLAW = 50;
	private const int SHORT_SHOCKWAVE = 80;
	private const int LONG_BREATH = 50;
	private int lot;

	//**プレハブ関係** 0:爪 1:ブレス 2:衝撃波 3:落石//
	public GameObject[] attackPref;

	/// <summary>
	/// attackIntervalRange needs at least two entries, min then max.
	/// </summary>
	public float[] attackIntervalRange;
	public float attackinterval;
	public float attackcount;
	public bool attackintervalflg;

	//**近距離とみなす距離**//
	public float shortrange;

	//**プレイヤーへの角度**//
	private float radius;

	public enum ATTACK_TYPE_STATUS
	{
		NONE,
		CLAW,
		FIREBREATH,
		SHOCKWAVE,
		STONEFALL
	}
	public ATTACK_TYPE_STATUS attack_type_status;

	void Start()
	{
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
		bossManager = GetComponent<BossManager>();
		animator = GetComponent<Animator>();

		// Draws the first interval, and every later interval is drawn again as each attack starts.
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
		if (!attackintervalflg)
		{
			attackcount += Time.deltaTime;
			if (attackcount >= attackinterval)
			{
				attackintervalflg = true;
				attackcount = 0;
				attackinterval = Random.Range(attackIntervalRange[0], attackIntervalRange[1]);
				// ATTACK is set before the animation starts, so BossMovement stops on this same
				// frame.
				bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.ATTACK;

				AttackWaitingAction();
			}
		}
	}

	private void AttackWaitingAction()
	{
		// lotは0～98。近距離は爪0-49、衝撃波50-79、ブレス80-98。遠距離はブレス0-49、落石50-98
		lot = Random.Range(0, 99);

		// Uses the distance that BossManager refreshes each frame during play.
		if (bossManager.distance.magnitude < shortrange)
		{
			// Example: with lot 65 at a distance below shortrange, 65 is not below 50 but is below
			// 80, so the attack is a shockwave.
			if (lot < SHORT_CLAW)
			{
				attack_type_status = ATTACK_TYPE_STATUS.CLAW;
			}
			else if (lot < SHORT_SHOCKWAVE)
			{
				attack_type_status = ATTACK_TYPE_STATUS.SHOCKWAVE;
			}
			else
			{
				attack_type_status = ATTACK_TYPE_STATUS.FIREBREATH;
			}
		}
		else
		{
			if (lot < LONG_BREATH)
			{
				attack_type_status = ATTACK_TYPE_STATUS.FIREBREATH;
			}
			else
			{
				attack_type_status = ATTACK_TYPE_STATUS.STONEFALL;
			}
		}

		animator.SetTrigger("Attack");
	}

	// Attackアニメーションのイベントで呼ばれる
	private void AttackAction()
	{
		Radius();

		switch (attack_type_status)
		{
			case ATTACK_TYPE_STATUS.CLAW:
				// 爪はEndActionで終わりを伝える
				GameObject clawObj = Instantiate(attackPref[0], transform.position + bossManager.movement * 0.4f, Quaternion.Euler(0, 0, radius));
				clawObj.GetComponent<DragonClaw>().attackpower = bossManager.attackpower;
				break;

			case ATTACK_TYPE_STATUS.FIREBREATH:
				// ブレスはDestroyObjで終わりを伝える
				GameObject breathObj = Instantiate(attackPref[1], transform.position + bossManager.movement * 0.3f, Quaternion.Euler(0, 0, radius));
				breathObj.GetComponent<DragonFireBreath>().attackpower = bossManager.attackpower;
				break;

			case ATTACK_TYPE_STATUS.SHOCKWAVE:
				GameObject waveObj = Instantiate(attackPref[2], transform.position, Quaternion.identity);
				// The shockwave hits 20% harder and is floored. Example: attackpower 25 gives 30.
				waveObj.GetComponent<DragonShockWave>().attackpower = Mathf.FloorToInt(bossManager.attackpower * 1.2f);
				AfterAttackAction();
				break;

			case ATTACK_TYPE_STATUS.STONEFALL:
				// 1つはプレイヤーの位置、残り2つはプレイヤーの移動範囲内のどこか
				for (int i = 0; i < 3; i++)
				{
					Vector3 stonePos = bossManager.playerPos;
					if (i > 0)
					{
						// The other two stones land anywhere inside the player's movement bounds,
						// so they may overlap the first.
						stonePos = new Vector3(Random.Range(Constant.MIN_POSITION[0], Constant.MAX_POSITION[0]), Random.Range(Constant.MIN_POSITION[1], Constant.MAX_POSITION[1]), 0);
					}
					GameObject stoneObj = Instantiate(attackPref[3], stonePos, Quaternion.identity);
					stoneObj.GetComponent<Stonefall>().attackpower = bossManager.attackpower;
				}
				AfterAttackAction();
				break;
		}
	}

	public void AfterAttackAction()
	{
		// The Waiting trigger returns the animator to idle, and clearing the flag restarts the
		// interval count on the next Update.
		animator.SetTrigger("Waiting");
		attackintervalflg = false;
		attack_type_status = ATTACK_TYPE_STATUS.NONE;
		bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.NONE;
	}

	//**** プレイヤーへの角度(スプライトは-y向きなので+90) ****//
	private void Radius()
	{
		// Atan2 takes y first and returns radians in the range -π to π.
		float theta = Mathf.Atan2(bossManager.distance.y, bossManager.distance.x);
		// Example: a player directly below gives distance (0,-1), which is theta -π/2, so the
		// angle is -90 + 90 = 0 and the downward-facing sprite needs no rotation. A player
		// directly right gives 90.
		radius = theta * 180 / Mathf.PI + 90;
	}
}
