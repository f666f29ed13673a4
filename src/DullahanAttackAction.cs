/*
 * Runs the Dullahan boss's attack cycle while the battle is PLAYING on the BOSS floor.
 * AttackInterval waits a random interval, then locks the boss into attacking; AttackRange
 * classifies the player as near or far, and AttackAction rolls an attack type. Outside calls and
 * iTween oncomplete callbacks then drive the rest: ChangeAnimatorTrigger starts the attack, the
 * spawn methods create blades and hitboxes, and AfterAttackAction rolls again until comboCount
 * reaches 3. At that point EndAction unlocks the timer. Spawned DullahanSwordplay objects read
 * attack_type_status back, so its value keeps steering them while they live.
 */
using UnityEngine;
using System.Collections;

public class DullahanAttackAction : MonoBehaviour {
	// ATTACK_TYPE_STATUS 
	public enum ATTACK_TYPE_STATUS{
		NONE,
		SHOCKWAVE,
		CLEAVE,
		CHARGE,
		CHARGE_AND_SHOCKWAVE,
		CHARGE_AND_CLEAVE,
		SWORDBURST
	}

	// ATTACK_RANGE
	public enum ATTACK_RANGE{
		SHORT,
		MIDDLE,
		LONG
	}

	public enum SWORDBURST_STATUS{
		START,
		END
	}

	// shortrangelimit
	private const int SHORT_CLEAVE = 40;
	/// <summary>
	/// These are cumulative thresholds against a roll of 0..98. At short range, 0-39 gives a
	/// cleave, 40-49 a shockwave, 50-69 a charge and 70-98 a charge plus shockwave.
	/// SwordBurstAction also reuses SHORT_SHOCKWAVE as a 50 split.
	/// </summary>
	private const int SHORT_SHOCKWAVE = 50;
	private const int SHORT_CHARGE = 70;
	private const int SHORT_CHARGE_AND_SHOCKWAVE = 99;
	/// <summary>
	/// At long range, 0-29 gives a shockwave, 30-79 a charge and 80-98 a charge plus shockwave.
	/// </summary>
	private const int LONG_SHOCKWAVE = 30;
	private const int LONG_CHARGE = 80;
	private const int LONG_CHARGE_AND_SHOCKWAVE = 99;

	// OBJECT
	private BattleManager battleManager;
	private BossManager bossManager;
	private BossMovement bossMovement;
	private CharaManager charamanager;
	private Animator animator;

	// AttackPattern number
	private int lot;
	// PrefArray
	public GameObject[] attackPref;
	public GameObject[] noticePref;
	// Player information
	private Vector3 direction;
	private Vector3 attackPoint;
	/// <summary>
	/// Holds the player position last read by PlayerInfo or Radius. ChargeAction aims at this
	/// stored value without reading the player again.
	/// </summary>
	private Vector3 playerPos;
	// AttackInterval
	public float[] attackIntervalRenge;
	/// <summary>
	/// Seconds to wait before the next attack. It is drawn from attackIntervalRenge[0]..[1] at
	/// Start and again when each attack begins, so attackIntervalRenge needs at least two entries.
	/// </summary>
	public float attackinterval;
	public float attackcount;
	/// <summary>
	/// True while the boss is attacking. The interval timer is frozen until EndAction clears it.
	/// </summary>
	public bool attackintervalflg;
	// Charge
	private bool chargeActionFlg;
	// combocount
	public int comboCount;
	private float radius;
	// shortrangelimit
	private Vector3 shortrangelimit;
	/// <summary>
	/// The charge hitbox from attackPref[2]. AttackAction spawns it, ChargeAction arms it and
	/// AfterAttackAction destroys it.
	/// </summary>
	private GameObject chargeAttackObj;
	// SwordBurst
	private bool swordburstFlg;
	private float swordburstinterval;
	private float swordburstcount;
	private float swordburstLoc_x;
	private float swordburstLoc_y;

	// ENUM
	public ATTACK_TYPE_STATUS attack_type_status;
	public SWORDBURST_STATUS swordburst_status;
	public ATTACK_RANGE attack_range;

	void Start () {
		bossManager = GetComponent<BossManager> ();
		bossMovement = GetComponent<BossMovement> ();
		battleManager = GameObject.FindGameObjectWithTag ("BattleManager").GetComponent<BattleManager> ();
		attackinterval = Random.Range (attackIntervalRenge [0], attackIntervalRenge [1]);
		animator = GetComponent<Animator> ();
	}

	/// <summary>
	/// Only during PLAYING on the BOSS floor, it ticks the attack timer. When chargeActionFlg is
	/// set, it also pushes the boss along direction at eight times bossManager.speed per second.
	/// </summary>
	void Update () {
		switch (battleManager.game_status) {
		case BattleManager.GAME_STATUS.PLAYING: 
			switch (battleManager.boss_floor_status) {
			case BattleManager.BOSS_FLOOR_STATUS.BOSS: 
				AttackInterval ();
				if (chargeActionFlg) {
					// Once the boss passes any edge of Constant's boss bounds, each crossed axis
					// is set 0.01 inside that edge; for example, an x past max becomes max - 0.01.
					// The attack then continues through AfterAttackAction and the push stops.
					if (transform.position.x > Constant.BOSS_MAX_POSITION [0] || transform.position.x < Constant.BOSS_MIN_POSITION [0] || transform.position.y > Constant.BOSS_MAX_POSITION [1] || transform.position.y < Constant.BOSS_MIN_POSITION [1]) {
						if (transform.position.x > Constant.BOSS_MAX_POSITION [0]) {
							transform.position = new Vector3 (Constant.BOSS_MAX_POSITION [0] - 0.01f, transform.position.y, 0);
						}
						if (transform.position.x < Constant.BOSS_MIN_POSITION [0]) {
							transform.position = new Vector3 (Constant.BOSS_MIN_POSITION [0] + 0.01f, transform.position.y, 0);
						}
						if (transform.position.y > Constant.BOSS_MAX_POSITION [1]) {
							transform.position = new Vector3 (transform.position.x, Constant.BOSS_MAX_POSITION [1] - 0.01f, 0);
						}
						if (transform.position.y < Constant.BOSS_MIN_POSITION [1]) {
							transform.position = new Vector3 (transform.position.x, Constant.BOSS_MIN_POSITION [1] + 0.01f, 0);
						}
						AfterAttackAction ();
						chargeActionFlg = false;
					} else {						
						transform.position += direction * (bossManager.speed * 8) * Time.deltaTime;
					}
				}
				break;
			}
			break;
		}
	}
		
//  ━━━━━━━━━━━━━━━━━━━━━
	#region インターバル
//  ━━━━━━━━━━━━━━━━━━━━━
	private void AttackInterval(){
		// 硬直時間でない時
		if (!attackintervalflg) {
			// Time counts up only while the boss is not attacking. When it reaches attackinterval,
			// the boss is locked, the range is classified, a new interval is drawn for the next
			// cycle and the first attack is rolled.
			attackcount += Time.deltaTime;
			// インターバル終了時
			if (attackcount >= attackinterval) {
				// 硬直開始
				attackintervalflg = true;
				// カウント初期化
				attackcount = 0;
				// プレイヤーとボスの位置でアタック範囲を決定
				AttackRange ();
				// ステータスの変更
				bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.ATTACK;
				attackinterval = Random.Range (attackIntervalRenge [0], attackIntervalRenge [1]);
				// アニメーションアクション
				AttackAction ();
			}
		}
	}

	// プレイヤーとボスの位置でアタック範囲を決定
	private void AttackRange(){
		// 近距離になるボーダー(ボスの動く範囲のほぼ1/4)
		shortrangelimit = new Vector3 (bossManager.movement.x, bossManager.movement.y, 0) * 0.8f;
		// 近距離用攻撃
		if(Mathf.Abs(bossManager.distance.x) < Mathf.Abs(shortrangelimit.x) && Mathf.Abs(bossManager.distance.y) < Mathf.Abs(shortrangelimit.y)){
			// Short range applies only when the player is inside 80% of bossManager.movement on
			// both axes. For example, movement (2,1) gives limits 1.6 and 0.8, so a distance of
			// (1.0, 0.9) is LONG because y fails.
			attack_range = ATTACK_RANGE.SHORT;
		// 遠距離用攻撃
		}else{
			attack_range = ATTACK_RANGE.LONG;
		}
	}

	// 攻撃アクションの決定
	private void AttackAction(){
		// At or below half HP, rolls under 20 start the sword burst; otherwise a second,
		// independent roll indexes the range table.
		int offset = 0;
		// 体力が半分になったとき
		if(bossManager.hp <= bossManager.MaxHp/2d){
			// The division is done in double, so with MaxHp 101 the threshold is 50.5 and an hp of
			// 50 qualifies.
			offset = 20;
		}
		// Integer Random.Range excludes its upper bound, so lot is 0..98. With an offset of 0 the
		// sword burst cannot be chosen.
		lot = Random.Range (0, 99);
		if (lot < offset) {
			attack_type_status = ATTACK_TYPE_STATUS.SWORDBURST;
			swordburst_status = SWORDBURST_STATUS.START;
			SwordBurstMovementAction ();
		} else {
			lot = Random.Range (0, 99);
			// ３種類の攻撃で距離毎に攻撃方法を変える(近距離)
			if (attack_range == ATTACK_RANGE.SHORT) {
				// クリーブエフェクト
				if (lot < SHORT_CLEAVE) {
					attack_type_status = ATTACK_TYPE_STATUS.CLEAVE;
					animator.SetTrigger ("AttackWaiting");
					// ショックウェーブ
				} else if (lot < SHORT_SHOCKWAVE) {
					attack_type_status = ATTACK_TYPE_STATUS.SHOCKWAVE;
					animator.SetTrigger ("AttackWaiting");
					// チャージアタック
				} else if (lot < SHORT_CHARGE) {
					attack_type_status = ATTACK_TYPE_STATUS.CHARGE;
					chargeAttackObj = Instantiate (attackPref [2], transform.position, Quaternion.identity);
					animator.SetTrigger ("AttackWaiting");
					// チャージアンドショックウェーブ
				} else {
					attack_type_status = ATTACK_TYPE_STATUS.CHARGE_AND_SHOCKWAVE;
					chargeAttackObj = Instantiate (attackPref [2], transform.position, Quaternion.identity);
					animator.SetTrigger ("AttackWaiting");
				}
			// 遠距離
			} else {
				// ショックウェーブ
				if(lot < LONG_SHOCKWAVE){
					attack_type_status = ATTACK_TYPE_STATUS.SHOCKWAVE;
					animator.SetTrigger ("AttackWaiting");
					// チャージアタック
				} else if(lot < LONG_CHARGE){
					attack_type_status = ATTACK_TYPE_STATUS.CHARGE;
					chargeAttackObj = Instantiate (attackPref [2], transform.position, Quaternion.identity);
					animator.SetTrigger ("AttackWaiting");
					// チャージアンドショックウェーブ
				} else {
					attack_type_status = ATTACK_TYPE_STATUS.CHARGE_AND_SHOCKWAVE;
					chargeAttackObj = Instantiate (attackPref [2], transform.position, Quaternion.identity);
					animator.SetTrigger ("AttackWaiting");
				}
			}
		}
	}
	#endregion
//＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝


//  ━━━━━━━━━━━━━━━━━━━━━
	#region アニメーション終了後のアクション
//  ━━━━━━━━━━━━━━━━━━━━━
	// Animatorから呼ばれる
	public void ChangeAnimatorTrigger(){
		// Moves the attack out of its waiting pose. Cleave and shockwave add 1 to the combo, and a
		// plain charge starts moving at once. The combo charge adds 2, rereads the player after
		// 0.3 s and triggers Attack at 0.4 s while it is already moving.
		switch (attack_type_status) {
		// ショックウェーブとクリーブはトリガーをそのまま
		case ATTACK_TYPE_STATUS.SHOCKWAVE:
		case ATTACK_TYPE_STATUS.CLEAVE:
			animator.SetTrigger ("Attack");
			comboCount += 1;
			break;
		// チャージアタック
		case ATTACK_TYPE_STATUS.CHARGE:
			// A plain charge returns to Waiting immediately; its end comes from the iTween
			// oncomplete set in ChargeAction.
			animator.SetTrigger ("Waiting");
			// チャージアタック
			ChargeAction ();
			comboCount += 1;
			break;
		case ATTACK_TYPE_STATUS.CHARGE_AND_SHOCKWAVE:
		case ATTACK_TYPE_STATUS.CHARGE_AND_CLEAVE:
			animator.SetTrigger ("ChargeAttackWaiting");
			// プレイヤー情報を決定
			Invoke ("PlayerInfo", 0.3f);
			Invoke ("Radius", 0.3f);
			Invoke ("ChargeAttackChangeAnimatorTrigger", 0.4f);
			// チャージアタック
			ChargeAction ();
			// Counting 2 means one combo charge plus any single other attack reaches the limit of
			// 3.
			comboCount += 2;
			break;
		default:
			break;
		}
	}

	private void ChargeAttackChangeAnimatorTrigger(){
		animator.SetTrigger ("Attack");
	}

	/// <summary>
	/// The iTween oncomplete target of the START move: the SwordBurst trigger fires when the boss
	/// reaches the midpoint.
	/// </summary>
	private void AttackWaitingChangeAnimatorTrigger(){
		animator.SetTrigger ("SwordBurst");
	}

	// Animatorから呼ばれる
	public void AfterAttackAction(){
		// Both charge types drop their hitbox here, so chargeAttackObj must still exist when
		// either of them arrives.
		if (attack_type_status == ATTACK_TYPE_STATUS.CHARGE || attack_type_status == ATTACK_TYPE_STATUS.CHARGE_AND_SHOCKWAVE) {
			chargeAttackObj.GetComponent<DullahanChargeAttackAction>().DestroyObj ();
		}
		// The combo continues while the count is below 3. For example, cleave (1), shockwave (2)
		// and a third attack (3) end on the following call. A sword burst adds 3, so it ends right
		// after its final move.
		if (comboCount < 3) {
			// Waitingステートに戻す
			if(attack_type_status != ATTACK_TYPE_STATUS.CHARGE){
				animator.SetTrigger ("Waiting");
			}
			// 攻撃範囲をもう一度決める
			AttackRange ();
			// 攻撃を続ける
			AttackAction ();
			// 3種類の攻撃が終了したら
		} else {
			EndAction ();
		}
	}

	// Attack終了
	public void EndAction(){
		// Waitingステートに戻す
		if(attack_type_status != ATTACK_TYPE_STATUS.CHARGE){
			animator.SetTrigger ("Waiting");
		}
		// 硬直状態を解除
		attackintervalflg = false;
		// ステータスの変更
		bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.NONE;
		// Setting NONE also halts DullahanSwordplay shockwaves still in flight, because their
		// Update moves them only for the shockwave statuses.
		attack_type_status = ATTACK_TYPE_STATUS.NONE;
		// ムーブメントをfalse
		bossMovement.movementFlg = false;
		// コンボカウント初期化
		comboCount = 0;
	}
	#endregion
//＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

//  ━━━━━━━━━━━━━━━━━━━━━
	#region クリーブ
//  ━━━━━━━━━━━━━━━━━━━━━
	// クリーブ処理
	// Animatorから呼ばれる
	private void CleaveAttackAction(){
		// Acts only during a cleave. It samples the player itself, then places attackPref[0] at
		// attackPoint, turned radius + 65 degrees, with the boss's full attack power.
		if(attack_type_status == ATTACK_TYPE_STATUS.CLEAVE){
			// プレイヤー情報を決定
			PlayerInfo();
			Radius();
			// 武器を召喚
			GameObject attackobj = Instantiate (attackPref [0]);
			DullahanSwordplay attack = attackobj.GetComponent<DullahanSwordplay>();
			// オブジェクトの位置
			attackobj.transform.position = attackPoint;
			// オブジェクトを回転
			attackobj.transform.eulerAngles = new Vector3(0,0,radius + 65);
			// attackpowerをセット
			attack.attackpower = bossManager.attackpower;
			// 移動量をセット
			attack.direction = direction;
		}
	}

	// ショックウェーブ
	private void ShockWaveAction(){
		// Reuses the attackPoint, radius and direction stored by the last PlayerInfo and Radius
		// calls instead of sampling again.
		if(attack_type_status == ATTACK_TYPE_STATUS.SHOCKWAVE || attack_type_status == ATTACK_TYPE_STATUS.CHARGE_AND_SHOCKWAVE){
			// ショックウェーブを召喚
			GameObject attackobj = Instantiate (attackPref [1]);
			DullahanSwordplay attack = attackobj.GetComponent<DullahanSwordplay>();
			// オブジェクトの位置
			attackobj.transform.position = attackPoint;
			// オブジェクトを回転
			attackobj.transform.eulerAngles = new Vector3(0,0,radius + 65);
			// attackpowerをセット
			attack.attackpower = Mathf.FloorToInt(bossManager.attackpower * 0.8f);
			// 移動量をセット
			attack.direction = direction;
		}
	}

	// 攻撃準備
	// Animatorから呼ばれる
	private void CallAttackWaitingEffect(){
		if(attack_type_status == ATTACK_TYPE_STATUS.SHOCKWAVE || attack_type_status == ATTACK_TYPE_STATUS.SWORDBURST){
			Instantiate (attackPref [3], transform.position + new Vector3(-0.06f,0.6f,0), Quaternion.identity);
		}
	}

	// エフェクト終了後に消す
	// Animatorから呼ばれる
	private void DestroyAttackWaitingEffect(){
		if(attack_type_status == ATTACK_TYPE_STATUS.SHOCKWAVE || attack_type_status == ATTACK_TYPE_STATUS.SWORDBURST){
			// The effect is found by name rather than by a stored reference, so each call removes
			// one object with that name.
			Destroy (GameObject.Find ("AttackWaitingEffect(Clone)"));
		}
	}
	#endregion
//＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

//  ━━━━━━━━━━━━━━━━━━━━━
	#region チャージアクション
//  ━━━━━━━━━━━━━━━━━━━━━
	private void ChargeAction(){
		// The target x is the player's x clamped to the Dullahan bounds. The target y is the bound
		// opposite the boss's side of y = 1.12; for example, a boss at y 0.5 heads for the max y.
		float targetPointx = 0;
		float targetPointy = 0;
		float chargeTime = 0;
		// プレイヤーのX座標の位置を目指す
		// Min
		if(playerPos.x <= Constant.DULLAHAN_MIN_POSITION[0]){
			targetPointx = Constant.DULLAHAN_MIN_POSITION[0];
			// Max
		}else if(playerPos.x >= Constant.DULLAHAN_MAX_POSITION[0]){
			targetPointx = Constant.DULLAHAN_MAX_POSITION[0];
			// それ以外
		}else{
			targetPointx = playerPos.x;
		}
		// 現在地のY座標が1.12未満ならば最終移動先が上部
		if (transform.position.y < 1.12f) {
			targetPointy = Constant.DULLAHAN_MAX_POSITION [1];
			// 現在地のY座標が1.12以上ならば最終移動先が下部
		} else {
			targetPointy = Constant.DULLAHAN_MIN_POSITION [1];
		}
		// チャージタイム決定
		switch (attack_type_status) {
		case ATTACK_TYPE_STATUS.CHARGE:
			chargeTime = 0.7f;
			break;
		case ATTACK_TYPE_STATUS.CHARGE_AND_SHOCKWAVE:
			chargeTime = 1f;
			break;
		}
		Hashtable hash = new Hashtable ();
		// X座標はプレイヤー
		hash.Add ("x", targetPointx);
		// Y座標はプレイヤーの上か下
		hash.Add ("y", targetPointy);
		hash.Add ("time", chargeTime);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		if (attack_type_status == ATTACK_TYPE_STATUS.CHARGE) {
			hash.Add ("oncomplete", "AfterAttackAction");
		}
		iTween.MoveTo (gameObject, hash);
		// チャージアタックことdoubleに当たったらダメージ
		DullahanChargeAttackAction DCAA = chargeAttackObj.GetComponent<DullahanChargeAttackAction> ();
		DCAA.startattack = true;
		DCAA.attackpower = Mathf.FloorToInt(bossManager.attackpower * 1.2f);
	}
	#endregion
//＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

//  ━━━━━━━━━━━━━━━━━━━━━
	#region 剣乱舞
//  ━━━━━━━━━━━━━━━━━━━━━
	// 剣乱舞前：アニメーションアクション
	// Animatorから呼ばれる
	private void SwordBurstMovementAction(){
		// アニメーションスピード
		float time = 0.5f;
		// START picks a random x within the bounds. The y target is set only when the boss sits
		// exactly on a vertical bound; otherwise the previous swordburstLoc_y is kept.
		if (swordburst_status == SWORDBURST_STATUS.START) {
			swordburstLoc_x = Random.Range (Constant.DULLAHAN_MIN_POSITION [0], Constant.DULLAHAN_MAX_POSITION [0]);
			if (transform.position.y == Constant.DULLAHAN_MIN_POSITION [1]) {
				swordburstLoc_y = Constant.DULLAHAN_MAX_POSITION [1];
			}
			if (transform.position.y == Constant.DULLAHAN_MAX_POSITION [1]) {
				swordburstLoc_y = Constant.DULLAHAN_MIN_POSITION [1];
			}
		}
		Hashtable hash = new Hashtable ();
		if (swordburst_status == SWORDBURST_STATUS.START) {
			// This is the midpoint between the current x and the target x: at x 1 with a target of
			// 3, 3 - (3 - 1)/2 = 2.
			hash.Add ("x", swordburstLoc_x - (swordburstLoc_x - transform.position.x) / 2);
			hash.Add ("y", 0.7f);
			hash.Add ("oncomplete", "AttackWaitingChangeAnimatorTrigger");
		} else {
			hash.Add ("x", swordburstLoc_x);
			hash.Add ("y", swordburstLoc_y);
			// Arrival ends the attack through AfterAttackAction; since comboCount was already
			// raised by 3, the combo finishes.
			hash.Add ("oncomplete", "AfterAttackAction");
		}
		hash.Add ("time", time);
		hash.Add ("easetype", iTween.EaseType.easeOutSine);
		iTween.MoveTo (gameObject, hash);
	}

	// 連続攻撃
	// Animatorから呼ばれる
	private void SwordBurstAction(){
		// Picks one of the two slash orders, each with roughly even odds.
		lot = Random.Range (0, 99);
		if (lot < SHORT_SHOCKWAVE) {
			StartCoroutine ("SwordBurstAction1");
		} else {
			StartCoroutine ("SwordBurstAction2");
		}
		// Marks END so the move 1.5 s later carries the boss to the destination stored at START.
		swordburst_status = SWORDBURST_STATUS.END;
		Invoke ("SwordBurstMovementAction", 1.5f);
		comboCount += 3;
	}

	// 連続攻撃アクション１
	private IEnumerator SwordBurstAction1(){
		// SE
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SWORDBURST, 1);
		// 攻撃向きを指定
		GameObject swordburstobj1 = Instantiate (attackPref [4]);
		DullahanSwordplay dullahanAA1 = swordburstobj1.GetComponent<DullahanSwordplay>();
		swordburstobj1.transform.position = transform.position;
		// Each blade hits for double power. The second blade spawns 0.8 s later at wherever the
		// boss is at that moment.
		dullahanAA1.attackpower = bossManager.attackpower * 2;
		yield return new WaitForSeconds (0.8f);
		// 攻撃向きを指定
		GameObject swordburstobj2 = Instantiate (attackPref [5]);
		DullahanSwordplay dullahanAA2 = swordburstobj2.GetComponent<DullahanSwordplay>();
		swordburstobj2.transform.position = transform.position;
		dullahanAA2.attackpower = bossManager.attackpower * 2;
		yield return new WaitForSeconds (0.5f);
	}

	// 連続攻撃アクション２
	private IEnumerator SwordBurstAction2(){
		// SE
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SWORDBURST, 1);
		// 攻撃向きを指定
		GameObject swordburstobj1 = Instantiate (attackPref [5]);
		DullahanSwordplay dullahanAA1 = swordburstobj1.GetComponent<DullahanSwordplay>();
		swordburstobj1.transform.position = transform.position;
		dullahanAA1.attackpower = bossManager.attackpower * 2;
		yield return new WaitForSeconds (0.8f);
		// 攻撃向きを指定
		GameObject swordburstobj2 = Instantiate (attackPref [4]);
		DullahanSwordplay dullahanAA2 = swordburstobj2.GetComponent<DullahanSwordplay>();
		swordburstobj2.transform.position = transform.position;
		dullahanAA2.attackpower = bossManager.attackpower * 2;
		yield return new WaitForSeconds (0.5f);
	}
	#endregion
//＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

//  ━━━━━━━━━━━━━━━━━━━━━
	#region プレイヤー情報
//  ━━━━━━━━━━━━━━━━━━━━━
	private void PlayerInfo(){
		// ボスの現在地を取得
		Vector3 bossPos = transform.localPosition;
		// プレイヤーの現在地を取得
		playerPos = bossManager.playerPos;
		// ボスから見たプレイヤーの方向
		direction = playerPos - bossPos;
		// 正規化
		direction = direction.normalized;
		// 攻撃位置を決定
		attackPoint = bossPos + direction * 0.4f;
	}

	/// <summary>
	/// Gives the angle from the boss to the player in degrees, shifted into 0..360 and then raised
	/// by 90. A player straight left gives 180, so 270; a player straight below gives -90, then
	/// 270, then 360.
	/// </summary>
	private void Radius(){
		Vector3 bossPos = transform.localPosition;
		playerPos = bossManager.playerPos;
		// プレイヤー方向にラジアン取得
		float theta = Mathf.Atan2(playerPos.y-bossPos.y, playerPos.x-bossPos.x);
		// ディグリー角に変換
		radius = theta*180/Mathf.PI;
		if(radius < 0){radius += 360;}
		// 剣を画面上部に来るように回転
		radius += 90;
	}
	#endregion
//＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝

	public void SwordSlashSE(){
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.DULLAHANSLASH, 1);
	}
}
