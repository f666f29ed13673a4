/*
 * Runs the golem's attack cycle while the battle is in PLAYING state: it waits a random interval,
 * draws whether to attack, picks a short or long attack from the distance stored in
 * MiddleEnemyManager, flashes the sprite, then fires an Animator trigger. The attack motion then
 * calls back by name to play the lariat sound and enable contact damage, to spawn a GolemStone,
 * and finally to reset state and roll a new interval. While attack_status is ATTACK, movement in
 * MiddlelEnemyMovement is paused.
 */
using UnityEngine;
using System.Collections;

public class GolemAttackAction : MonoBehaviour {

    private BattleManager battleManager;

    //攻撃確率用
    private static int ATTACK_PROBILITY = 60 ;

    //プレイヤーの位置取得用
    private MiddleEnemyManager menemymanager;

    //プレイヤーの管理クラス
    private CharaManager charamanager;

    public enum ATTACK_RANGE
    {
        SHORT,//近距離攻撃
        LONG //遠距離攻撃
    }
    public ATTACK_RANGE attack_range;

    //攻撃モーション用
    private Animator animator;

    //攻撃Prefのロード
    public GameObject[] attackPref;

    //攻撃抽選用のint型
    private int lot;

    //ランダムの攻撃インターバル
    private float attackinterval;
    /// <summary>
    /// Element 0 is the minimum and element 1 the maximum for Random.Range, so at least two entries
    /// are needed; it is read in Start and again after every attack.
    /// </summary>
    public float[] attackIntervalRange;
    //攻撃時間を測るカウント
    public float attackcount;



    //攻撃インターバルフラグ
    private bool attackintervalflg;

    //ダブラリチェック用
    bool doublelariatflg;

    //動きを止めるための変数
    int readyToAttackCount;

	// Use this for initialization
	void Start () {
        attackinterval = Random.Range(attackIntervalRange[0], attackIntervalRange[1]);

        //エネミーマネージャーを取得
        menemymanager = this.GetComponent<MiddleEnemyManager>();

        //アニメーションを格納
        animator = this.GetComponent<Animator>();

        //バトルマネージャー取得
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
        
	}
	
	// Update is called once per frame
	void Update () {
        //バトル状態なら実行
        if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING) {
            //攻撃時間用カウント
            AttackInterval();
        }

    }

    //攻撃インターバルをとる
    private void AttackInterval() {
        // The flag stays true from the moment an attack is chosen until AfterAttackAction clears
        // it, so no time is counted during the wind-up or the motion.
        if (!attackintervalflg) {
            //Timeをカウント
            attackcount += Time.deltaTime;

            //インターバルになったら
            if (attackcount >= attackinterval) {
                attackintervalflg = true;
                //カウントを初期化
                attackcount = 0;
                //攻撃抽選
                lot = Random.Range(0, 100);
                //抽選に当選したら
                if (lot < ATTACK_PROBILITY) {

                    AttackRange();

                    //攻撃される時光らせる
                    ReadyToAttack();
                }
                //当選しなかったら
                else {
                    // A failed draw keeps the same attackinterval and restarts counting from zero;
                    // for example, with an interval of 2.5 and a lot of 75, the next draw comes
                    // another 2.5 seconds later.
                    attackintervalflg = false;
                }
            }
        }
    }

    //攻撃範囲を検査
    private void AttackRange() {
        // Both axes must be close: a distance of (0.5, 0.7) fails the y test and gives LONG.
        if(Mathf.Abs(menemymanager.distance.x) < 0.6f && Mathf.Abs(menemymanager.distance.y) < 0.65f) {
            attack_range = ATTACK_RANGE.SHORT;
        }else {
            attack_range = ATTACK_RANGE.LONG;
        }
    }

    //光らせる
    private void ReadyToAttack() {
        menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.ATTACK;
        Hashtable hash = new Hashtable();

        hash.Add("from", 0.5f); //変化前の値
        hash.Add("to", 1f); //変化後の値
        hash.Add("time", 0.1f); //変化時間(秒)
        // The brightness swings between 0.5 and 1 every 0.1 seconds until
        // ChangeMiddleEnemyColorAttack stops the tween.
        hash.Add("looptype", iTween.LoopType.pingPong);
        //値が変化するたびに呼ぶ関数を文字列で渡す
        hash.Add("onupdate", "ChangeMiddleEnemyColorAttack");

        //hashTableで変化させたい値を渡す
        iTween.ValueTo(this.gameObject, hash);
    }

    private void ChangeMiddleEnemyColorAttack(float value)
    {
        // Counts each callback whose value equals the start value 0.5; on the fourth such count
        // (more than 3) the flashing ends and the attack starts.
        if(value == 0.5f)
        {
            readyToAttackCount++;
        }
        //iTweenから渡された値でSpriteRendererのプロパティを変更する
        this.GetComponent<SpriteRenderer>().color = new Color(value, value, value, 1f);
        if(readyToAttackCount > 3)
        {
            readyToAttackCount = 0;
            // The counter is reset and the tween stopped before the trigger fires, so the next
            // wind-up begins from zero; the sprite keeps whatever tint it had at that moment.
            iTween.Stop(this.gameObject, "value");
            AttackAction();
        }
    }

    //範囲によって攻撃モーションを選択
    private void AttackAction() {
        // Uses the range fixed by AttackRange at the start of the wind-up; the distance is not
        // checked again here.
        switch (attack_range) {
            case ATTACK_RANGE.SHORT:
                animator.enabled = true;
                animator.SetTrigger("DoubleLariat");
                break;
            case ATTACK_RANGE.LONG:
                animator.enabled = true;
                animator.SetTrigger("StoneAttack");
                break;
        }
    }

    //ダブラリ音判定
    private void ChangeDoubleLariatFlg() {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.DOUBLELARIAT,1.0f);
        // Enables contact damage in OnTriggerEnter2D until AfterAttackAction clears it at the end
        // of the motion.
        doublelariatflg = true;
    }

    //---------モーション進行に対応-----------
    //遠距離攻撃専用
    private void LongRangeAttack() {
        // attackPref[0] must carry a GolemStone. Its attackpower and playerpos are set right after
        // Instantiate, so they are in place before the stone's Start reads them.
        GameObject stone = Instantiate(attackPref[0]);
        GolemStone golemstone = stone.GetComponent<GolemStone>();
        stone.transform.position = this.transform.position + new Vector3(0, 0.4f ,0);
        golemstone.attackpower = menemymanager.attackpower;
        golemstone.playerpos = menemymanager.playerPos;
    }

    //攻撃が終了した時に行う処理(イベントで作動)
    private void AfterAttackAction() {
        //攻撃状態をNONEに移行
        menemymanager.attack_status = MiddleEnemyManager.ATTACK_STATUS.NONE;

        //次の攻撃までのインターバル時間を抽選
        attackinterval = Random.Range(attackIntervalRange[0], attackIntervalRange[1]);

        //アニメーションを無効
        this.GetComponent<Animator>().enabled = false;

        //攻撃インターバルフラグを初期化
        attackintervalflg = false;

        //ダブラリフラグを初期化
        if (doublelariatflg) {
            doublelariatflg = false;
        }

    }

    //当たり判定を検知
    private void OnTriggerEnter2D(Collider2D col) {
        // Every trigger entry while the lariat flag is set deals a hit; this method does not track
        // which targets were already struck.
        if(doublelariatflg == true) {
            //キャラクターに当たったら
            if (col.gameObject.tag == "Player") {
                //ダメージ計算を行う
                col.gameObject.GetComponent<CharaManager>().Damage(menemymanager.attackpower, menemymanager.movement);
            }

            //防御の時は防御処理実行
            if(col.gameObject.tag == "Defence") {
                col.gameObject.GetComponent<DefenceAction>().Damage(menemymanager.attackpower);
            }
        }
        
    }

    //ストーンSE
    public void UnplugStoneSE()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.UNPLUGSTONE, 1.0f);
    }
}
