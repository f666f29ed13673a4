/*
 * Runs a melee enemy's attack cycle during PLAYING: after each random wait it draws a lot and
 * checks whether the player is inside a short box around it, and only then does it blink as a
 * windup and enable the Animator. CallAttackObj spawns the shock wave toward direction, which
 * PlayerInfo fills, and AfterAttackAction reopens the cycle by clearing attackintervalflg.
 */
using UnityEngine;
using System.Collections;


public class MinotaurAttackAction : MonoBehaviour {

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

	//攻撃方向
	Vector3 direction;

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
	void Update () {

	
		//ゲーム中
		if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING)
		{

		//攻撃間隔
		AttackInterval();

		}
	}//Update





	///////////
	//攻撃間隔
	void AttackInterval(){
		//攻撃間隔フラグがfalseの時
		if (attackintervalflg == false) {

			attackcount += Time.deltaTime;

			//攻撃間隔が攻撃ランダム値に達したら
			if (attackcount >= attackinterval) {

				attackintervalflg = true;

				// On a missed lot or a LONG result, the gate reopens with attackcount at 0 and the
				// same attackinterval, so the next try follows an equal wait; after Start, only
				// AfterAttackAction draws a new interval.
				attackcount = 0;




				//攻撃抽選
				lot = Random.Range (0, 99);


				//当たり
				if (lot < ATTACK_PROBILITY) {


					// The range is recomputed from the current distance just before deciding, so
					// an earlier SHORT never carries over.
					AttackRange ();

					//射程内だった場合
					if (attack_range == ATTACK_RANGE.SHORT) {
						
						ReadyToAttack ();

						//射程内ではなかった場合
					} else {

						//攻撃間隔フラグ
						attackintervalflg = false;

					}//if

					//外れ
				} else {

					//攻撃間隔フラグ
					attackintervalflg = false;

				}//if

			}//if
		}//if	
	}//AttackInterval



	//x距離　６マス
	//y距離　７マス

	void AttackRange(){

		//プレイヤーの中間敵の最大距離　x：０．５０　y：０．５７
		if (Mathf.Abs(menemymanager.distance.x) < 0.6f && Mathf.Abs(menemymanager.distance.y) < 0.65f) {
			// Both axes must be inside the box; for example, a distance of (0.5, 0.7) fails on y
			// and gives LONG.
			attack_range = ATTACK_RANGE.SHORT;
		} else {
			attack_range = ATTACK_RANGE.LONG;
		}

	}//AttackRange




	//////////////
	//攻撃予備動作（クローズの応用で点滅）
	void ReadyToAttack(){

		menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.ATTACK;

		Hashtable hash = new Hashtable();
		hash.Add ("from",.5f);
		hash.Add ("to",1f);
		hash.Add ("time",.1f);
		hash.Add ("looptype",iTween.LoopType.pingPong);
		hash.Add ("onupdate", "ChangeMiddleEnemyColorAttack");
		iTween.ValueTo (gameObject, hash);

	}//ReadyToAttack



	//攻撃準備の点滅
	void ChangeMiddleEnemyColorAttack(float value){

		// Each update landing exactly on 0.5 during the pingPong blink counts once; at a count of
		// 4 the tween is stopped and the attack starts.
		if (value == .5f) {
			readyToAttackCount++;
		}

		GetComponent<SpriteRenderer>().color = new Color(value,value,value,1);		

		//　カウントが3を超えたら
		if (readyToAttackCount > 3) {

			readyToAttackCount = 0;
			iTween.Stop (gameObject, "value");

			AttackAction ();
		}

	}//ChangeMiddleEnemyColorAttack




	/////////
	//攻撃動作
	void AttackAction()
	{
		animator.enabled = true;

	}//AttackAction




	/////////////
	//攻撃範囲作成
	void CallAttackObj(){

		//生成座標
		Vector3 attackpos = transform.position + new Vector3 (direction.x * 0.45f, direction.y * 0.5f,0);


		// The wave is placed 0.45 of direction.x and 0.5 of direction.y from the enemy; direction
		// stays zero until PlayerInfo first runs, which would put the wave on the enemy itself.
		GameObject shockWave = Instantiate (attackPref);
		MinoturShockWave wscript = shockWave.GetComponent<MinoturShockWave> ();

			shockWave.transform.position = attackpos;

			wscript.attackpower = menemymanager.attackpower;
			wscript.playerdirection = direction;


	}//CallAttackObj




	//攻撃後の動作
	void AfterAttackAction(){

		menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.NONE;

		//攻撃間隔
		attackinterval = Random.Range (attackIntervalRange [0], attackIntervalRange [1]);

		animator.enabled = false;


		//攻撃間隔フラグ
		attackintervalflg = false;

	}//AfterAttackAction



	////////////////
	//プレイヤーの情報
	void PlayerInfo(){
		Vector3 menemypos = transform.localPosition;
		Vector3 playerpos = menemymanager.playerPos;

		// direction runs from the enemy's local position to playerPos and is normalized, so the
		// offsets in CallAttackObj stay within 0.45 by 0.5.
		direction = playerpos - menemypos;
		direction = direction.normalized;
	}//PlayerInfo






}//class
