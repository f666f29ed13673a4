/*
 * Runs the witch boss's attack cycle. While the battle is PLAYING on a BOSS floor, Update
 * accumulates time until a random cooldown elapses. AttackWaitingAction then picks the next attack
 * from the previous one, spawns a magic circle under the boss and fires the Animator's Attack
 * trigger. AttackAction dispatches on attack_type_status to one spawner per attack; each spawner
 * copies bossManager.attackpower into what it creates and calls AfterAttackAction, which reopens
 * the cooldown. For thunder, PlayerInfo must classify the player's position before
 * DecisionThunderPosition turns that into bolt positions, and both must run before
 * ThunderNoticeAction and ThunderAction read them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WitchAttackAction : MonoBehaviour
{
    private BattleManager battleManager;
    private BossManager bossManager;
    private BossMovement bossMovement;
    private CharaManager charamanager;
    private Animator animator;

    /// <summary>
    /// Random roll shared by AttackWaitingAction and DecisionThunderPosition. Integer Random.Range
    /// excludes its maximum, so lot runs from 0 to 98.
    /// </summary>
    private int lot;

    //弾の射出点
    public GameObject[] attackPref;
    /// <summary>
    /// attackPref above is indexed by attack: 0 tornado, 1 energy ball, 2 ice arrow, 3 vertical
    /// thunder, 4 horizontal thunder, 5 fire circle.
    /// </summary>
    public GameObject magicCirclePref;
    /// <summary>
    /// Index 0 is the vertical thunder warning and index 1 the horizontal one, matching
    /// attackPref[3] and attackPref[4].
    /// </summary>
    public GameObject[] noticePref;

    //弾の進行方向ベクトル
    private Vector3 direction;
    private Vector3 attackPoint;
    private Vector3 playerPos;

    //次回の攻撃までのインターバル
    public float[] attackIntervalRenge;
    /// <summary>
    /// attackIntervalRenge needs at least two entries: [0] is the minimum and [1] the maximum of
    /// each cooldown draw stored here.
    /// </summary>
    public float attackinterval;

    //攻撃カウンタ
    public float attackcount;

    //クールタイムフラグ
    public bool attackintervalflg;

    //射出角度
    private float radius;

    //Player最短距離制限
    private Vector3 shortrangelimit;

    //サンダー落下地点
    private Vector3 verticalThunderStartPosition;
    private Vector3 horizontalThunderStartPosition;

    private bool verticalThunderFlg;

    /// <summary>
    /// NONE is only the starting value. The first choice made from it is always ICEARROW.
    /// </summary>
    public enum ATTACK_TYPE_STATUS
    {
        NONE,
        TORNADO,
        ENERGYBALL,
        ICEARROW,
        THUNDER,
        FIRECIRCLE,
    }
    public ATTACK_TYPE_STATUS attack_type_status;

    /// <summary>
    /// プレイヤーの現在地座標（冗長）
    /// </summary>
    public enum PLAYER_VERTICAL_POSITION
    {
        CENTER,
        UP,
        BOTTOM,
    }
    public PLAYER_VERTICAL_POSITION player_vertical_position;

    public enum PLAYER_HORIZONTAL_POSITION
    {
        CENTER,
        RIGHT,
        LEFT,
    }
    public PLAYER_HORIZONTAL_POSITION player_horizontal_position;

    private void Start()
    {
        bossManager = GetComponent<BossManager>();
        bossMovement = GetComponent<BossMovement>();
        // The scene needs an object tagged BattleManager, otherwise this lookup throws when the
        // component starts.
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
        animator = GetComponent<Animator>();

        // Drawing here means even the first attack waits a random interval.
        attackinterval = UnityEngine.Random.Range(attackIntervalRenge[0], attackIntervalRenge[1]);    //次の攻撃インターバルをランダム化
    }

    private void Update()
    {
        if(battleManager.game_status == BattleManager.GAME_STATUS.PLAYING) { 
            if (battleManager.boss_floor_status == BattleManager.BOSS_FLOOR_STATUS.BOSS)
            { 
                // This runs every frame, so the NONE written by AfterAttackAction only lasts until
                // the next Update.
                if (bossManager.boss_attack_status == BossManager.BOSS_ATTACK_STATUS.NONE)
                {
                    bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.ATTACK;
                }

                AttackInterval();
            }
        }
    }


    /// <summary>
    /// 攻撃クールタイムの制御
    /// </summary>
    private void AttackInterval()
    {
        // Time is counted only while no attack is running. The flag stays true from the start of
        // an attack until AfterAttackAction clears it.
        if (!attackintervalflg)
        {
            attackcount += Time.deltaTime;
            if(attackcount >= attackinterval)
            {
                attackintervalflg = true;
                attackcount = 0;
                // The cooldown counts from when the last attack finished. For example, with
                // attackIntervalRenge {2, 4} the next attack begins 2 to 4 seconds after
                // AfterAttackAction.
                attackinterval = UnityEngine.Random.Range(attackIntervalRenge[0], attackIntervalRenge[1]);       //次の攻撃インターバルをランダム化
                bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.ATTACK;

                AttackWaitingAction();
            }
        }
    }

    private void AttackWaitingAction()
    {
        // lot < 50 covers 50 of the 99 possible values, giving near-even odds below.
        lot = UnityEngine.Random.Range(0, 99);

        // The next attack depends only on the previous one. ICEARROW leads to TORNADO or
        // ENERGYBALL, ENERGYBALL to THUNDER or FIRECIRCLE, TORNADO to THUNDER or ENERGYBALL,
        // THUNDER to TORNADO or FIRECIRCLE, and FIRECIRCLE to TORNADO or ICEARROW. No attack ever
        // follows itself.
        switch (attack_type_status)
        {
            case ATTACK_TYPE_STATUS.NONE:
                attack_type_status = ATTACK_TYPE_STATUS.ICEARROW;
                break;

            case ATTACK_TYPE_STATUS.ENERGYBALL:
                if(lot < 50)
                {
                    attack_type_status = ATTACK_TYPE_STATUS.THUNDER;
                }
                else
                {
                    attack_type_status = ATTACK_TYPE_STATUS.FIRECIRCLE;
                }
                break;

            case ATTACK_TYPE_STATUS.FIRECIRCLE:
                if (lot < 50)
                {
                    attack_type_status = ATTACK_TYPE_STATUS.TORNADO;
                }
                else
                {
                    attack_type_status = ATTACK_TYPE_STATUS.ICEARROW;
                }
                break;

            case ATTACK_TYPE_STATUS.ICEARROW:
                if (lot < 50)
                {
                    attack_type_status = ATTACK_TYPE_STATUS.TORNADO;
                }
                else
                {
                    attack_type_status = ATTACK_TYPE_STATUS.ENERGYBALL;
                }
                break;

            case ATTACK_TYPE_STATUS.TORNADO:
                if (lot < 50)
                {
                    attack_type_status = ATTACK_TYPE_STATUS.THUNDER;
                }
                else
                {
                    attack_type_status = ATTACK_TYPE_STATUS.ENERGYBALL;
                }
                break;

            case ATTACK_TYPE_STATUS.THUNDER:
                if (lot < 50)
                {
                    attack_type_status = ATTACK_TYPE_STATUS.TORNADO;
                }
                else
                {
                    attack_type_status = ATTACK_TYPE_STATUS.FIRECIRCLE;
                }
                break;
        }

        Instantiate(magicCirclePref, transform.position + new Vector3(0, -0.5f, 0), Quaternion.identity);

        // attack_type_status already holds the new choice at this point, since AttackAction
        // dispatches on it.
        animator.SetTrigger("Attack");
    }

    private void AttackAction()
    {
        // NONE has no case, so dispatching before any choice spawns nothing. Coroutines are
        // started by name string, so those strings must match the method names exactly as spelled.
        switch (attack_type_status)
        {
            case ATTACK_TYPE_STATUS.TORNADO:
                TornadoAction();
                break;

            case ATTACK_TYPE_STATUS.ENERGYBALL:
                EnergyBallAction();
                break;

            case ATTACK_TYPE_STATUS.ICEARROW:
                StartCoroutine("IceArrowAciton");
                break;

            case ATTACK_TYPE_STATUS.THUNDER:
                StartCoroutine("ThunderAction");
                break;

            case ATTACK_TYPE_STATUS.FIRECIRCLE:
                FireCircleAction();
                break;
        }
    }

    /// <summary>
    /// Ends an attack. Status NONE plus the cleared flag let AttackInterval count again from zero.
    /// </summary>
    public void AfterAttackAction()
    {
        bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.NONE;
        attackintervalflg = false;

        animator.SetTrigger("Waiting");
    }

    private void TornadoAction()
    {
        // The tornado starts half of the boss's movement vector ahead of the boss.
        Vector3 torPos = transform.position + bossManager.movement * 0.5f;
        GameObject tornado = Instantiate(attackPref[0]);
        tornado.transform.position = torPos;
        WitchTornado tor = tornado.GetComponent<WitchTornado>();
        // center is the point WitchTornado spirals out from, since its Update rebuilds the
        // position from center every frame.
        tor.center = torPos;
        tor.attackpower = bossManager.attackpower;

        AfterAttackAction();
    }

    private void EnergyBallAction()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ENERGYBALL);

        // sqrt(0.2) ≈ 0.447 and twice that ≈ 0.894. Their squares add to 0.2 + 0.8 = 1, so each
        // direction below is unit length.
        float kakanjo_1 = Mathf.Sqrt(0.2f);
        float kakanjo_2 = 2 * kakanjo_1;
        for (int i = 0; i < 8; i++)
        {
            GameObject eb = Instantiate(attackPref[1]);
            EnergyBall energyball = eb.GetComponent<EnergyBall>();
            energyball.enemy_status = EnergyBall.ENEMY_STATUS.WITCH;
            eb.transform.position = transform.position;
            energyball.attackpower = bossManager.attackpower;

            // The eight directions mirror (0.447, 0.894) across both axes. They sit about 26.6°
            // from the axes and never point straight along an axis or diagonal.
            switch (i)
            {
                case 0:
                    energyball.direction = new Vector3(kakanjo_1, kakanjo_2, 0);
                    break;
                case 1:
                    energyball.direction = new Vector3(kakanjo_2, kakanjo_1, 0);
                    break;
                case 2:
                    energyball.direction = new Vector3(kakanjo_2, -kakanjo_1, 0);
                    break;
                case 3:
                    energyball.direction = new Vector3(kakanjo_1, -kakanjo_2, 0);
                    break;
                case 4:
                    energyball.direction = new Vector3(-kakanjo_1, -kakanjo_2, 0);
                    break;
                case 5:
                    energyball.direction = new Vector3(-kakanjo_2, -kakanjo_1, 0);
                    break;
                case 6:
                    energyball.direction = new Vector3(-kakanjo_2, kakanjo_1, 0);
                    break;
                case 7:
                    energyball.direction = new Vector3(-kakanjo_1, kakanjo_2, 0);
                    break;
            }

            AfterAttackAction();
        }
    }

    private IEnumerator IceArrowAciton()
    {
        Vector3 iceArrowStartPoint = Vector3.zero;
        Vector3 iceArrowDirection = Vector3.zero;

        float startPointLocX = 0f;
        float startPointLocY = 0f;
        float directionLocX = 0f;
        float directionLocY = 0f;

        // The value runs from 0 to 4, so exactly one of the first five arrows aims at the player
        // and the sixth never does.
        int playerTargetLot = UnityEngine.Random.Range(0, 5);

        // Called before the arrows are fired, so the cooldown runs during the six 0.2 s waits (1.2
        // s in all).
        AfterAttackAction();

        for (int i = 0; i < 6; i++)
        {
            //氷弾発射位置をランダム化
            startPointLocX = UnityEngine.Random.Range(-0.1f, 0.1f);
            startPointLocY = UnityEngine.Random.Range(-0.1f, 0.1f);
            // Normalizing tiny random components gives a random direction, then scaling by 0.3 and
            // 0.5 places the start on an ellipse around the boss. If both components are too small
            // to normalize, the vector becomes zero and the arrow starts at the boss's centre.
            iceArrowStartPoint = new Vector3(startPointLocX, startPointLocY, 0).normalized;
            iceArrowStartPoint = transform.position + new Vector3(iceArrowStartPoint.x * 0.3f, iceArrowStartPoint.y * 0.5f, 0f);

            if (i == playerTargetLot)
            {
                // playerPos is read anew for this arrow, but the arrow is spawned after the 0.2 s
                // wait below.
                iceArrowDirection = (bossManager.playerPos - iceArrowStartPoint).normalized;
            }
            else
            {
                // Untargeted arrows fan along the dominant axis of the boss's movement. For
                // example, movement (0.2, -1) gives |x| ≤ |y| with y ≤ 0, so y falls in [-0.1,
                // -0.05] and x in [-0.05, 0.05], pointing mostly downward. Ties, including zero
                // movement, take this vertical branch, and zero components go negative.
                if (Mathf.Abs(bossManager.movement.x) <= Mathf.Abs(bossManager.movement.y))
                {
                    if(bossManager.movement.y > 0)
                    {
                        directionLocY = UnityEngine.Random.Range(0.05f, 0.1f);
                    }
                    else
                    {
                        directionLocY = UnityEngine.Random.Range(-0.1f, -0.05f);
                    }
                    directionLocX = UnityEngine.Random.Range(-0.05f, 0.05f);
                }
                else
                {
                    if(bossManager.movement.x > 0)
                    {
                        directionLocX = UnityEngine.Random.Range(0.05f, 0.1f);
                    }
                    else
                    {
                        directionLocX = UnityEngine.Random.Range(-0.1f, -0.05f);
                    }
                    directionLocY = UnityEngine.Random.Range(-0.05f, 0.05f);
                }
                
                iceArrowDirection = new Vector3(directionLocX, directionLocY, 0f).normalized;
            }

            var radian = Mathf.Atan2(iceArrowDirection.y, iceArrowDirection.x);
            // Converts the direction to degrees in 0 to 360, then adds 90. For example, (0, -1)
            // gives -90, which wraps to 270 and becomes 360.
            radius = radian * 180 / Mathf.PI;
            if (radius < 0) { radius += 360; }
            radius += 90;

            //射撃間隔
            yield return new WaitForSeconds(0.2f);
            //アロー生成とプロパティ付与
            GameObject arrow_Obj = Instantiate(attackPref[2]);
            IceArrow iceArrow = arrow_Obj.GetComponent<IceArrow>();
            arrow_Obj.transform.position = iceArrowStartPoint;
            arrow_Obj.transform.eulerAngles = new Vector3(0, 0, radius);
            iceArrow.direction = iceArrowDirection;
            iceArrow.attackpower = bossManager.attackpower;
        }
    }

    /// <summary>
    /// Acts only when the chosen attack is THUNDER, and relies on PlayerInfo having set both
    /// position enums.
    /// </summary>
    private void DecisionThunderPosition()
    {
        //落下位置の決定
        if (attack_type_status == ATTACK_TYPE_STATUS.THUNDER)
        {
            lot = UnityEngine.Random.Range(0, 99);

            // The horizontal bolt goes at height 1.5, 0.6 or -0.3, always on the player's band or
            // the one next to it. In CENTER the three heights get 34, 34 and 31 of the 99 rolls.
            switch (player_vertical_position)
            {
                case PLAYER_VERTICAL_POSITION.UP:
                    if(lot < 50)
                    {
                        horizontalThunderStartPosition = new Vector3(0f, 1.5f, 0f);
                    }
                    else
                    {
                        horizontalThunderStartPosition = new Vector3(0f, 0.6f, 0f);
                    }
                    break;

                case PLAYER_VERTICAL_POSITION.CENTER:
                    if (lot < 34)
                    {
                        horizontalThunderStartPosition = new Vector3(0f, 1.5f, 0f);
                    }
                    else if (lot < 68)
                    {
                        horizontalThunderStartPosition = new Vector3(0f, 0.6f, 0f);
                    }
                    else
                    {
                        horizontalThunderStartPosition = new Vector3(0f, -0.3f, 0f);
                    }
                    break;

                case PLAYER_VERTICAL_POSITION.BOTTOM:
                    if(lot < 50)
                    {
                        horizontalThunderStartPosition = new Vector3(0f, 0.6f, 0f);
                    }
                    else
                    {
                        horizontalThunderStartPosition = new Vector3(0f, -0.3f, 0f);
                    }
                    break;
            }

            lot = UnityEngine.Random.Range(0, 99);

            // The vertical bolt goes at x = 0.5, 0 or -0.5 (all at y 0.6), chosen the same way
            // from the player's column.
            switch (player_horizontal_position)
            {
                case PLAYER_HORIZONTAL_POSITION.RIGHT:
                    if (lot < 50)
                    {
                        verticalThunderStartPosition = new Vector3(0.5f, 0.6f, 0f);
                    }
                    else
                    {
                        verticalThunderStartPosition = new Vector3(0f, 0.6f, 0f);
                    }
                    break;

                case PLAYER_HORIZONTAL_POSITION.CENTER:
                    if (lot < 34)
                    {
                        verticalThunderStartPosition = new Vector3(0.5f, 0.6f, 0f);
                    }
                    else if (lot < 68)
                    {
                        verticalThunderStartPosition = new Vector3(0f, 0.6f, 0f);
                    }
                    else
                    {
                        verticalThunderStartPosition = new Vector3(-0.5f, 0.6f, 0f);
                    }
                    break;

                case PLAYER_HORIZONTAL_POSITION.LEFT:
                    if (lot < 50)
                    {
                        verticalThunderStartPosition = new Vector3(0f, 0.6f, 0f);
                    }
                    else
                    {
                        verticalThunderStartPosition = new Vector3(-0.5f, 0.6f, 0f);
                    }
                    break;

            }

        }
    }

    /// <summary>
    /// Spawns the two bolts 0.5 s apart in the same order ThunderNoticeAction shows their warnings.
    /// The cooldown reopens only after the second bolt.
    /// </summary>
    private IEnumerator ThunderAction()
    {
        yield return new WaitForSeconds(0.2f);

        if (verticalThunderFlg)
        {
            GameObject vThunderObj = Instantiate(attackPref[3]);
            WitchThunder vthunder = vThunderObj.GetComponent<WitchThunder>();
            vThunderObj.transform.position = verticalThunderStartPosition;
            vthunder.attackpower = bossManager.attackpower;

            yield return new WaitForSeconds(0.5f);

            GameObject hThunderObj = Instantiate(attackPref[4]);
            WitchThunder hthunder = hThunderObj.GetComponent<WitchThunder>();
            hThunderObj.transform.position = horizontalThunderStartPosition;
            hthunder.attackpower = bossManager.attackpower;

        }
        else
        {
            GameObject hThunderObj = Instantiate(attackPref[4]);
            WitchThunder hthunder = hThunderObj.GetComponent<WitchThunder>();
            hThunderObj.transform.position = horizontalThunderStartPosition;
            hthunder.attackpower = bossManager.attackpower;

            yield return new WaitForSeconds(0.5f);

            GameObject vThunderObj = Instantiate(attackPref[3]);
            WitchThunder vthunder = vThunderObj.GetComponent<WitchThunder>();
            vThunderObj.transform.position = verticalThunderStartPosition;
            vthunder.attackpower = bossManager.attackpower;
        }
        AfterAttackAction();

    }

    private void FireCircleAction()
    {
        GameObject fcObj = Instantiate(attackPref[5]);
        WitchFireCircle fc = fcObj.GetComponent<WitchFireCircle>();
        // The circle lands where the player is at this moment and does not follow afterwards.
        fcObj.transform.position = bossManager.playerPos;
        fc.attackpower = bossManager.attackpower;

        AfterAttackAction();
    }

    private void NoticeAction()
    {
        if (attack_type_status == ATTACK_TYPE_STATUS.THUNDER)
        {
            StartCoroutine("ThunderNoticeAction");
        }


    }

    /// <summary>
    /// Each warning is spawned at its bolt's start position, in the same order as ThunderAction.
    /// </summary>
    private IEnumerator ThunderNoticeAction()
    {
        if (verticalThunderFlg)
        {
            Instantiate(noticePref[0], verticalThunderStartPosition, Quaternion.identity);

            yield return new WaitForSeconds(0.5f);

            Instantiate(noticePref[1], horizontalThunderStartPosition, Quaternion.identity);

        }
        else
        {
            Instantiate(noticePref[1], horizontalThunderStartPosition, Quaternion.identity);

            yield return new WaitForSeconds(0.5f);

            Instantiate(noticePref[0], verticalThunderStartPosition, Quaternion.identity);

        }
    }

    private void PlayerInfo()
    {
        Vector3 boss_pos = this.transform.localPosition;
        playerPos = bossManager.playerPos;
        direction = (playerPos - boss_pos);
        direction = direction.normalized;
        // attackPoint lies 0.4 units from the boss toward the player. If the player is on the
        // boss's position, the zero direction leaves it at the boss.
        attackPoint = boss_pos + direction * 0.4f;

        // Strict comparisons put boundary values in the lower band. For example, a player at (0.5,
        // 0.117) is RIGHT and BOTTOM.
        if (bossManager.playerPos.y > 1.083f)
        {
            player_vertical_position = PLAYER_VERTICAL_POSITION.UP;

        }
        else if (bossManager.playerPos.y > 0.117f)
        {
            player_vertical_position = PLAYER_VERTICAL_POSITION.CENTER;

        }
        else
        {
            player_vertical_position = PLAYER_VERTICAL_POSITION.BOTTOM;

        }

        if (bossManager.playerPos.x > 0.3733f)
        {
            player_horizontal_position = PLAYER_HORIZONTAL_POSITION.RIGHT;

        }else if (bossManager.playerPos.x > -0.3733f)
        {
            player_horizontal_position = PLAYER_HORIZONTAL_POSITION.CENTER;

        }
        else
        {
            player_horizontal_position = PLAYER_HORIZONTAL_POSITION.LEFT;

        }


    }

    private void Radius()
    {
        Vector3 boss_pos = this.transform.localPosition;
        playerPos = bossManager.playerPos;

        // Uses the same degree conversion as the ice arrows, aimed at the player and stored in
        // radius.
        var radian = Mathf.Atan2(playerPos.y - boss_pos.y, playerPos.x - boss_pos.x);
        radius = radian * 180 / Mathf.PI;
        if (radius < 0) { radius += 360; }
        radius += 90;

    }
}
