/*
 * Drives one enemy's attack cycle while the battle is in the PLAYING state: a timer counts up to a
 * random interval, the sprite blinks as a windup, and then the Animator is enabled and triggered.
 * LongRangeAttack spawns a projectile aimed at the player, and ChangeActionIntervalFlg ends the
 * cycle. attackintervalflg is the shared gate: it is set when the windup starts, and only
 * ChangeActionIntervalFlg clears it, so no new cycle begins until that method runs.
 */
using UnityEngine;
using System.Collections;

public class HarpyAttackAction : MonoBehaviour
{

	public enum ATTACK_RANGE
	{
		SHORT,
		LONG
	}


	//所属するスクリプト
	private BattleManager battleManager;
	private MiddleEnemyManager menemymanager;
	private CharaManager charamanager;

	//プレファブSE
	public GameObject[] attackPref;



	//攻撃の間隔
	private float attackinterval;
	public float[] attackIntervalRange;
	public float attackcount;
	private bool attackintervalflg = false;
	private bool attackactionflg = false;

	//攻撃準備パラメータ
	private int readyToAttackCount;


	//攻撃判定
	public ATTACK_RANGE attack_range;



	// Use this for initialization
	void Start()
	{

		// attackIntervalRange needs at least two entries, and the first wait is a random float
		// between them.
		attackinterval = Random.Range(attackIntervalRange[0], attackIntervalRange[1]);
		menemymanager = GetComponent<MiddleEnemyManager>();
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();

	}//Start


	// Update is called once per frame
	void Update()
	{

		//ゲーム中
		if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING)
		{
			AttackInterval();
		}


	}//Update


	///////////
	//攻撃間隔
	void AttackInterval()
	{
		//攻撃間隔フラグがfalseの時
		if (attackintervalflg == false)
		{

			// Time only accumulates while the gate is open, and attackcount is zeroed after each
			// trigger so the next wait starts from 0.
			attackcount += Time.deltaTime;

			//攻撃間隔が攻撃ランダム値に達したら
			if (attackcount >= attackinterval)
			{

				attackintervalflg = true;
				ReadyToAttack();

				attackcount = 0;

			}//if
		}//if	


	}//AttackInterval




	//////////////
	//攻撃予備動作（クローズの応用で点滅）
	void ReadyToAttack()
	{

		menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.ATTACK;


		Hashtable hash = new Hashtable();
		hash.Add("from", 0.5f);
		hash.Add("to", 1f);
		hash.Add("time", 0.1f);
		hash.Add("looptype", iTween.LoopType.pingPong);
		hash.Add("onupdate", "ChangeMiddleEnemyColorAttack");
		iTween.ValueTo(gameObject, hash);

	}//ReadyToAttack


	//攻撃準備の点滅
	void ChangeMiddleEnemyColorAttack(float value)
	{

		// The pingPong tween swings value between 0.5 and 1 every 0.1 seconds; an update landing
		// exactly on 0.5 counts once, and the fourth count ends the windup.
		if (value == .5f)
		{
			readyToAttackCount++;
		}

		GetComponent<SpriteRenderer>().color = new Color(value, value, value, 1);

		//　カウントが3を超えたら
		if (readyToAttackCount > 3)
		{

			readyToAttackCount = 0;
			// The count is zeroed before the blink tween is stopped, so the next windup counts
			// again from 0.
			iTween.Stop(gameObject, "value");

			AttackAction();
		}

	}//ChangeMiddleEnemyColorAttack


	/////////
	//攻撃動作
	void AttackAction()
	{

		GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().SetTrigger("AttackWaiting");

	}//AttackAction





	///////////
	//飛び道具顕終
	void LongRangeAttack()
	{

		//生成座標
		Vector3 tornado_pref_pos = this.transform.localPosition + menemymanager.movement / 3f;

		// The projectile starts a third of menemymanager.movement ahead of the enemy and is aimed
		// from that start point, not from the enemy, toward playerPos.
		Vector3 playerinfo = menemymanager.playerPos - tornado_pref_pos;

		Vector3 playerdirection = playerinfo.normalized;

		GameObject tornado = Instantiate(attackPref[0]);

		tornado.transform.localPosition = tornado_pref_pos;
		Tornado tscript = tornado.GetComponent<Tornado>();

		tscript.attackpower = menemymanager.attackpower;
		tscript.playerdirection = playerdirection;

		GetComponent<Animator>().SetTrigger("Attack");
	}//LongRangeAttack




	//攻撃後の動作
	void ChangeActionIntervalFlg()
	{

		menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.NONE;

		//攻撃間隔
		attackinterval = Random.Range(attackIntervalRange[0], attackIntervalRange[1]);

		// Disabling the Animator undoes AttackAction's enable, and the freshly drawn interval
		// applies once the gate reopens below.
		GetComponent<Animator>().enabled = false;


		//攻撃間隔フラグ
		attackintervalflg = false;

	}//ChangeActionIntervalFlg





}//class
