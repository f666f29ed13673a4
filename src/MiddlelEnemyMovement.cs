/*
 * Moves a middle enemy each frame while the battle is PLAYING and the enemy is NORMAL and not
 * attacking. TYPE1 walks along enemymanager.movement in timed bursts separated by random pauses,
 * and stops once within movementLimit of the player. TYPE2 alternates between waiting and gliding
 * to a random nearby point. TYPE3 does not move. movementFlg is shared by both routines with
 * opposite meanings: for TYPE1 true means walking, and for TYPE2 true means waiting. Facing is set
 * every frame through MobDirection, and Corner clamps the position into the Constant bounds.
 */
using UnityEngine;

public class MiddlelEnemyMovement : MonoBehaviour {

    private MiddleEnemyManager enemymanager;

    public Vector3 playerdirection;
    public Vector3 playerpos;

    //タイプ2用
    private float type2MoveRangeX;
    private float type2MoveRangeY;
    public Vector3 type2MoveDestination;
    public Vector3 type2MoveDirection;

    private BattleManager battleManager;

    //移動インターバル＆止まってる時間格納変数
    public float[] movementIntervalRange;
    /// <summary>
    /// Each pair is read with Random.Range as [min, max], so both arrays need at least two entries.
    /// </summary>
    public float[] waitingTimeRange;

    //ボスの動き制限用
    public float movementLimitX;
    /// <summary>
    /// TYPE1 stands still while the absolute x and y distances to the player are both below these
    /// limits.
    /// </summary>
    public float movementLimitY;

    //止まってる時間格納変数
    private float waitingTime;

    //移動間隔の時間格納変数
    private float movementInterval;

    //時間カウント
    private float movementCount;

    //移動判定
    private bool movementFlg;


    public enum MOVEMENT_TYPE{
        TYPE1,  //敵の5割ぐらい(歩いて追いつめる的な感じ)
        TYPE2,  //敵の4割ぐらい(ランダムに動く)
        TYPE3   //敵の1割ぐらい(ランダムに動く＆早い)
    }
    public MOVEMENT_TYPE move_type;

	// Use this for initialization
	void Start () {
        //敵の管理クラスを取得
        enemymanager = this.GetComponent<MiddleEnemyManager>();

        //バトルマネージャー取得
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();

        //移動インターバルをランダムに決定
        movementInterval = Random.Range(movementIntervalRange[0], movementIntervalRange[1]);

        //type1なら停止
        if (move_type ==MOVEMENT_TYPE.TYPE1) {
            //停止時間をランダムに決定
            waitingTime = Random.Range(waitingTimeRange[0], waitingTimeRange[1]);
            //停止時間後移動を開始する
            Invoke("ChangeMovementFlg", waitingTime);
        }

        // TYPE2 picks its first destination at once, with movementFlg false, so it starts moving
        // straight away.
        if(move_type == MOVEMENT_TYPE.TYPE2) {
            Type2MovementAction();
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
        if(battleManager.game_status == BattleManager.GAME_STATUS.PLAYING) {
            //エネミーの移動方向計算
            MakeEnemyDistance();

            // Corner runs before this frame's step, so any overshoot past the bounds is pulled
            // back on the next frame.
            if(enemymanager.mob_status == MiddleEnemyManager.MOB_STATUS.NORMAL && enemymanager.attack_status == MiddleEnemyManager.ATTACK_STATUS.NONE) {
                Corner();
                //移動ルーチン
                switch (move_type) {
                    case MOVEMENT_TYPE.TYPE1:
                        if (Mathf.Abs(enemymanager.distance.x) < movementLimitX && Mathf.Abs(enemymanager.distance.y) < movementLimitY) {
                            return;
                        }
                        if (movementFlg) {
                            if (movementCount < movementInterval) {
                                movementCount += Time.deltaTime;
                                // The burst lasts movementInterval seconds; for example, with an
                                // interval of 1.2 the enemy walks for about 1.2 seconds and then
                                // waits a random waitingTime.
                                this.transform.position += enemymanager.movement * enemymanager.speed * Time.deltaTime;
                            }
                            else {
                                //移動時間を初期化
                                movementCount = 0;
                                movementFlg = false;
                                //もう一度移動間隔を決める
                                movementInterval = Random.Range(movementIntervalRange[0], movementIntervalRange[1]);
                                //次の移動までに止まってる時間をランダムに決める
                                waitingTime = Random.Range(waitingTimeRange[0], waitingTimeRange[1]);
                                // ChangeMovementFlg sets the flag back to true after the pause,
                                // which begins the next burst.
                                Invoke("ChangeMovementFlg", waitingTime);

                            }
                        }
                        break;
                    case MOVEMENT_TYPE.TYPE2:
                        //目標地点に到着したらランダムに動けるように判定をかける
                        if(this.transform.localPosition==type2MoveDestination) {
                            // Arrival starts the waiting phase. Unity's Vector3 equality is
                            // approximate, so landing within a tiny tolerance counts.
                            movementFlg = true;
                        }
                        // In the waiting phase, time accumulates until movementInterval elapses,
                        // then a new destination is chosen and gliding resumes.
                        if (movementFlg) {
                            movementCount += Time.deltaTime;
                            if (movementCount >= movementInterval) {
                                //移動時間を初期化
                                movementCount = 0;
                                Type2MovementAction();
                                movementFlg = false;
                                //もう一度移動間隔を決める
                                movementInterval = Random.Range(movementIntervalRange[0], movementIntervalRange[1]);
                            }
                        }
                        if (!movementFlg) {
                            //スマートな移動に
                            this.transform.position = Vector3.MoveTowards(this.transform.position, type2MoveDestination, enemymanager.speed * Time.deltaTime);
                        }
                        // This only has an effect if mob_status changes during this frame, because
                        // the block was entered with NORMAL.
                        if (enemymanager.mob_status == MiddleEnemyManager.MOB_STATUS.DAMAGE) {
                            movementFlg = true;
                        }
                        break;

                    case MOVEMENT_TYPE.TYPE3:
                        // TYPE3 has no movement or facing routine here.
                        break;
                }
            }
            
        }
	}

    //移動判定を立てる
    private void ChangeMovementFlg() {
        movementFlg = true;
    }

    //移動方向をとる
    private void MakeEnemyDistance() {
        switch (move_type) {
            case MOVEMENT_TYPE.TYPE1:
                    enemymanager.MobDirection(enemymanager.movement);
                
                break;
            case MOVEMENT_TYPE.TYPE2:
                    // While gliding, the enemy faces its travel direction; while waiting, it faces
                    // along enemymanager.movement.
                    if (!movementFlg) {
                        enemymanager.MobDirection(type2MoveDirection);
                    }
                else {
                    MakeTargetDistance();
                    enemymanager.MobDirection(playerdirection);
                }
                break;
        }
    }

    /// <summary>
    /// Fires on every frame of contact: TYPE1 refreshes its player direction and predicted
    /// position, and TYPE2 drops into the waiting phase, which stops the glide.
    /// </summary>
    private void OnCollisionStay2D(Collision2D col) {
        //タイプ1は敵に詰められる移動
        if (move_type == MOVEMENT_TYPE.TYPE1) {
            Type1MovementAction();
        }
        //タイプ2はランダム移動の停止
        else if(move_type==MOVEMENT_TYPE.TYPE2) {
            movementFlg = true;
        }

    }

    //ターゲットの方向をとる
    private void MakeTargetDistance() {
        playerdirection = enemymanager.movement;

    }

    //プレイヤーに少し近づく感じの移動挙動
    private void Type1MovementAction() {

        // The predicted position sits 0.4 of movement short of the player: a player at (3, 1, 0)
        // with movement (1, 0, 0) gives (2.6, 1, 0).
        MakeTargetDistance();

        //プレイヤーの動きを予測して先回りする
        playerpos = enemymanager.playerPos - enemymanager.movement * 0.4f;
    }

    //ランダムな目標地点を決める
    private void Type2MovementAction() {
        //移動方向の成分が大きい軸の振り幅を小さくする
        if (Mathf.Abs(enemymanager.movement.x) < Mathf.Abs(enemymanager.movement.y)) {
            // When movement is mostly vertical, the wide spread goes to x; the next branch does
            // the reverse. If both components are equal, neither branch runs and the previous
            // ranges are reused.
            type2MoveRangeX = Random.Range(-1.0f, 1.0f);
            type2MoveRangeY = Random.Range(-0.2f, 0.2f);
        }else if(Mathf.Abs(enemymanager.movement.x)> Mathf.Abs(enemymanager.movement.y)) {
            type2MoveRangeX = Random.Range(-0.2f, 0.2f);
            type2MoveRangeY = Random.Range(-1.0f, 1.0f);
        }
        Vector3 type2MoveOffset =new Vector3(type2MoveRangeX, type2MoveRangeY, 0);
        type2MoveDirection = type2MoveOffset.normalized;
        // The direction is the normalized offset, so a zero offset gives a zero direction and a
        // destination equal to the current position.
        type2MoveDestination = this.transform.localPosition + type2MoveOffset;
    }

    public void Corner()
    {
        // Clamps the local position into the box from MIN_POSITION to MAX_POSITION. Writing a
        // Vector2 also sets z to 0.
        float x = this.gameObject.transform.localPosition.x;
        float y = this.gameObject.transform.localPosition.y;

        // The four corner cases are tested first, so that an enemy past two bounds at once is
        // snapped to that corner.
        if (x <= Constant.MIN_POSITION[0] && y <= Constant.MIN_POSITION[1])
        {
            this.gameObject.transform.localPosition = new Vector2(Constant.MIN_POSITION[0], Constant.MIN_POSITION[1]);
        }
        else if(x >= Constant.MAX_POSITION[0] && y <= Constant.MIN_POSITION[1])
        {
            this.gameObject.transform.localPosition = new Vector2(Constant.MAX_POSITION[0], Constant.MIN_POSITION[1]);
        }
        else if (x >= Constant.MAX_POSITION[0] && y >= Constant.MAX_POSITION[1])
        {
            this.gameObject.transform.localPosition = new Vector2(Constant.MAX_POSITION[0], Constant.MAX_POSITION[1]);
        }
        else if (x <= Constant.MIN_POSITION[0] && y >= Constant.MAX_POSITION[1])
        {
            this.gameObject.transform.localPosition = new Vector2(Constant.MIN_POSITION[0], Constant.MAX_POSITION[1]);
        }
        else if (x >= Constant.MAX_POSITION[0])
        {
            this.gameObject.transform.localPosition = new Vector2(Constant.MAX_POSITION[0], y);
        }
        else if (y <= Constant.MIN_POSITION[1])
        {
            this.gameObject.transform.localPosition = new Vector2(x, Constant.MIN_POSITION[1]);
        }
        else if (y >= Constant.MAX_POSITION[1])
        {
            this.gameObject.transform.localPosition = new Vector2(x, Constant.MAX_POSITION[1]);
        }
        else if (x <= Constant.MIN_POSITION[0])
        {
            this.gameObject.transform.localPosition = new Vector2(Constant.MIN_POSITION[0], y);
        }
    }
}
