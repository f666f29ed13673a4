/*
 * Runs an enemy's attack cycle during PLAYING: after each random wait a lot is drawn, and a win
 * starts a blinking windup and then enables the Animator. CallAttackObj spawns a shock wave just
 * off the enemy, rotated by radius and carrying direction, and PlayerInfo and Radius fill those
 * two fields. AfterAttackAction clears attackintervalflg, which keeps the timer paused from the
 * windup onward.
 */
using UnityEngine;
using System.Collections;


public class ShadowKnightAttackAction : MonoBehaviour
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
	Animator animator;




	//プレファブ
	public GameObject attackPref;


	//攻撃抽選
	private static readonly int ATTACK_PROBILITY = 80;
	private int lot;
	//攻撃の間隔
	private float attackinterval;
	public float[] attackIntervalRange;
	public float attackcount;

	Vector3 direction;

	//攻撃座標
	public float radius;

	//攻撃間隔のフラグ
	private bool attackintervalflg = false;

	//攻撃準備パラメータ
	private int readyToAttackCount;



	//攻撃判定
	public ATTACK_RANGE attack_range;


	// Use this for initialization
	void Start ()
	{

		attackinterval = Random.Range (attackIntervalRange [0], attackIntervalRange [1]);
		menemymanager = GetComponent<MiddleEnemyManager> ();
		animator = GetComponent<Animator> ();
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();

	}//Start
	

	// Update is called once per frame
	void Update ()
	{

		//ゲーム中
		if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING)
		{

		//攻撃間隔
		AttackInterval ();

		}
	}//Update





	///////////
	//攻撃間隔
	void AttackInterval ()
	{
		//攻撃間隔フラグがfalseの時
		if (attackintervalflg == false) {

			attackcount += Time.deltaTime;

			//攻撃間隔が攻撃ランダム値に達したら
			if (attackcount >= attackinterval) {

				attackintervalflg = true;

				attackcount = 0;


				//攻撃抽選
				lot = Random.Range (0, 99);


				//当たり
				if (lot < ATTACK_PROBILITY) {

					ReadyToAttack ();

				} else {

					//攻撃間隔フラグ
					attackintervalflg = false;

				}//if

			}//if
		}//if	
	}//AttackInterval



	//////////////
	//攻撃予備動作（クローズの応用で点滅）
	void ReadyToAttack ()
	{

		menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.ATTACK;

		Hashtable hash = new Hashtable ();
		hash.Add ("from", .5f);
		hash.Add ("to", 1f);
		hash.Add ("time", .1f);
		hash.Add ("looptype", iTween.LoopType.pingPong);
		hash.Add ("onupdate", "ChangeMiddleEnemyColorAttack");
		iTween.ValueTo (gameObject, hash);

	}//ReadyToAttack



	//攻撃準備の点滅
	void ChangeMiddleEnemyColorAttack (float value)
	{

		// Counts the updates of the pingPong blink that land exactly on 0.5; the fourth one stops
		// the tween and starts the attack.
		if (value == .5f) {
			readyToAttackCount++;
		}

		GetComponent<SpriteRenderer> ().color = new Color (value, value, value, 1);		

		//　カウントが3を超えたら
		if (readyToAttackCount > 3) {

			readyToAttackCount = 0;
			iTween.Stop (gameObject, "value");

			AttackAction ();
		}

	}//ChangeMiddleEnemyColorAttack





	/////////
	//攻撃動作

	void AttackAction ()
	{
		menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.ATTACK;

		animator.enabled = true;

	}//AttackAction



	/////////////
	//攻撃範囲作成
	void CallAttackObj ()
	{
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.SHADOWSHOCKWAVE, 1f);

		//生成座標/
		Vector3 attackpos = transform.position + direction * 0.15f;


		// The wave spawns 0.15 along direction from the enemy, and while direction is still zero
		// it lands on the enemy itself.
		GameObject shockWave = Instantiate (attackPref);
		ShadowKnightShockWave attackscript =  shockWave.GetComponent<ShadowKnightShockWave>();

		shockWave.transform.position = attackpos;

		// radius is a heading in degrees from Radius; for a player straight above it is 90, so the
		// wave is turned a quarter turn counterclockwise.
		shockWave.transform.eulerAngles = new Vector3 (0, 0, radius);

		attackscript.attackpower = menemymanager.attackpower;
		// direction comes from PlayerInfo and radius from Radius, and they aim from different
		// player positions: playerPos and chara.position.
		attackscript.playerdirection = direction;

	}//CallAttackObj


	//攻撃後の動作
	void AfterAttackAction ()
	{

		menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.NONE;

		//攻撃間隔
		attackinterval = Random.Range( attackIntervalRange [0], attackIntervalRange [1]);

		animator.enabled = false;


		//攻撃間隔フラグ
		attackintervalflg = false;

	}//AfterAttackAction



	////////////////
	//プレイヤーの情報
	void PlayerInfo ()
	{
		Vector3 menemypos = transform.localPosition;
		Vector3 playerpos = menemymanager.playerPos;

		direction = playerpos - menemypos;
		direction = direction.normalized;
	}//PlayerInfo

	//攻撃のためのプレイヤーのポジション
	void Radius ()
	{
		Vector3 menemypos = transform.localPosition;
		Vector3 playerpos = menemymanager.chara.position;

		// Atan2 of the offset gives the angle in radians, from -pi to pi, measured from the
		// positive x axis.
		float radian = Mathf.Atan2 (playerpos.y - menemypos.y, playerpos.x - menemypos.x);

		// Converts radians to degrees.
		radius = (radian * 180) / Mathf.PI;
		// Negative angles are wrapped into the range 0 to 360; a player straight below gives -90,
		// which is stored as 270.
		if (radius < 0) {
			radius = radius + 360;
		}
	}




}//class
