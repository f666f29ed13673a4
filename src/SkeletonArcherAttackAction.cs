/*
 * Runs an archer enemy's attack cycle during PLAYING: each random wait ends in a lot, and a win
 * blinks a windup, then enables the Animator and fires its Attack trigger. LongRangeAttack fans
 * three arrows around the heading that Radius stores in radius, and AfterAttackAction reopens the
 * cycle by clearing attackintervalflg, which keeps the timer paused from the windup onward.
 */
using UnityEngine;
using System.Collections;

public class SkeletonArcherAttackAction : MonoBehaviour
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

	//プレファブSE
	public GameObject attackPref;

	//攻撃抽選
	private static readonly int ATTACK_PROBILITY = 60;
	private int lot;
	//攻撃の間隔
	private float attackinterval;
	public float[] attackIntervalRange;
	public float attackcount;

	//攻撃座標
	public float radius;

	//矢の向き
	Vector3 arrowdirection;

	//矢の向きの角度感覚
	float arrowAngularInterval = 30;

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

				// After attackcount is zeroed, lot is drawn from 0 to 98 since the int upper bound
				// is excluded, so 60 of those 99 values start a windup; a miss reopens the gate
				// with the same interval.
				attackcount = 0;


				//攻撃抽選
				lot = Random.Range (0, 99);


				//当たり
				if (lot < ATTACK_PROBILITY) {

						ReadyToAttack ();


					//外れ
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

		// The pingPong blink counts each update that lands exactly on 0.5, and the fourth count
		// stops it and starts the attack.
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

		animator.enabled = true;
	

		// The Animator is enabled before the trigger is set, and AfterAttackAction disables it
		// again.
		animator.SetTrigger ("Attack");
	}//AttackAction




	/////////////
	//攻撃範囲作成
	void LongRangeAttack ()
	{
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.ARROW, 1f);
		// The three arrows are spread arrowAngularInterval apart: the offset 30 - 30*i is 30, 0
		// and -30, so with radius 270 they head at 240, 270 and 300 degrees.
		for (int i = 0; i < 3; i++) {
			//方向のｘ，ｙを修正角度分変化させる
			arrowdirection.x = Mathf.Cos ((radius - (arrowAngularInterval - arrowAngularInterval * i)) * (Mathf.PI / 180));
			// Both components use the same degree angle converted to radians, so x and y form a
			// unit vector, and z is never written here.
			arrowdirection.y = Mathf.Sin ((radius - (arrowAngularInterval - arrowAngularInterval * i)) * (Mathf.PI / 180));
			//プレファブを出す（矢の個数）
			//生成座標

			float bulletrotation = radius + 90 - (arrowAngularInterval - arrowAngularInterval * i);
	
			GameObject arrow = Instantiate (attackPref);
			Arrow attackscript = arrow.GetComponent<Arrow> ();
		
			arrow.transform.position = transform.position;
			// Each arrow is rotated to its heading plus 90 degrees with the same offset as its
			// direction, giving 330, 360 and 390 for radius 270.
			arrow.transform.eulerAngles = new Vector3 (0, 0, bulletrotation);


			attackscript.playerdirection = arrowdirection;
			attackscript.attackpower = menemymanager.attackpower;


		}
	


	}//LongRangeAttack




	//攻撃後の動作
	void AfterAttackAction ()
	{

		menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.NONE;

		//攻撃間隔
		attackinterval = Random.Range (attackIntervalRange [0], attackIntervalRange [1]);

		animator.enabled = false;


		//攻撃間隔フラグ
		attackintervalflg = false;

	}//AfterAttackAction

		
	//矢の生成位置
	void Radius ()
	{
		Vector3 menemypos = transform.localPosition;
		Vector3 playerpos = menemymanager.chara.position;

		// The heading runs from the enemy's local position toward chara.position and is the Atan2
		// angle from the positive x axis.
		float radian = Mathf.Atan2 (playerpos.y - menemypos.y, playerpos.x - menemypos.x);

		radius = (radian * 180) / Mathf.PI;

		//＋－を反転させてかつ360度にする
		if (radius < 0) {
			// Wrapping negatives keeps radius between 0 and 360; for example, -45 becomes 315
			// before LongRangeAttack spreads the arrows around it.
			radius = radius + 360;
		}
	}


		
}//class
