/*
 * Schedules and fires the Evileye boss's attacks. Update counts a random wait while the battle is
 * live and the boss is waiting; once it elapses, each frame re-measures range and marks the boss
 * as attacking until AfterAttackAction clears the flag. AttackWaitingAction rolls the attack type
 * and shows its warning, and AttackAction spawns the attack. attack_type_status is the state Beam
 * reads to pick its mode. Energy balls end the attack at once, while beams end it from
 * Beam.DestroyObj.
 */
using UnityEngine;

public class EvileyeAttackAction : MonoBehaviour
{
    //**コンポーネント情報**//
    BattleManager battleManager;
    BossManager bossManager;
    BossMovement bossMovement;
    CharaManager charamanager;
    Animator animator;

    //**抽選関係**//
    private const int SHORT_BALL = 29;
    private const int SHORT_HOMING = 60;
    private const int LONG_BALL = 29;
    private int lot;

    //**プレハブ関係**//
    public GameObject[] attackPref;
    public GameObject[] noticePref;

    public float[] attackIntervalRenge;
    public float attackinterval;
    public float attackcount;
    public bool attackintervalflg;

    //**ビーム系統フィールド**//
    public float beamRadius;

    //**魔王との距離**//
    public Vector3 shortrangelimit;

    //**攻撃のステータス**//
    public enum ATTACK_TYPE_STATUS
    {
        ENERGYBALL,
        HOMINGBEAM,
        CLEAVEBEAM
    }
    public ATTACK_TYPE_STATUS attack_type_status;

    public enum ATTACK_RANGE
    {
        SHORT,
        MIDDLE,
        LONG
    }

    public ATTACK_RANGE attack_range;



    void Start()
    {
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
        bossManager = GetComponent<BossManager>();
        bossMovement = GetComponent<BossMovement>();

        // attackIntervalRenge needs at least two entries: [0] is the shortest wait and [1] the
        // longest, in seconds.
        attackinterval = Random.Range(attackIntervalRenge[0], attackIntervalRenge[1]);
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if(battleManager.game_status == BattleManager.GAME_STATUS.PLAYING
                && battleManager.boss_floor_status == BattleManager.BOSS_FLOOR_STATUS.BOSS
                && bossMovement.type2_movement_status == BossMovement.TYPE2_MOVEMENT_STATUS.WAITING)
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
            }
        }
        else
        {
            // While attackintervalflg is set, these run again on every frame Update allows,
            // re-triggering AttackWaiting and re-rolling the next wait, until AfterAttackAction
            // clears the flag.
            animator.SetTrigger("AttackWaiting");
            AttackRange();
            bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.ATTACK;
            attackinterval = Random.Range(attackIntervalRenge[0], attackIntervalRenge[1]);
        }
    }

    private void AttackRange()
    {
        // Short range is a box at 90% of the boss's movement vector. Movement (2, 1) gives limits
        // (1.8, 0.9): a distance of (1, 0.5) is SHORT, while (1, 1) is LONG because y is not under
        // 0.9.
        shortrangelimit = new Vector3(bossManager.movement.x, bossManager.movement.y, 0) * 0.9f;

        if (Mathf.Abs(bossManager.distance.x) < Mathf.Abs(shortrangelimit.x) && Mathf.Abs(bossManager.distance.y) < Mathf.Abs(shortrangelimit.y))
        {
            attack_range = ATTACK_RANGE.SHORT;
        }
        else
        {
            attack_range = ATTACK_RANGE.LONG;
        }
    }

    private void AttackWaitingAction()
    {
        lot = Random.Range(0, 99);

        //**至近距離から離れてる場合**//
        if (attack_range == ATTACK_RANGE.SHORT)
        {
            if (lot < SHORT_BALL)
            {
                attack_type_status = ATTACK_TYPE_STATUS.ENERGYBALL;
            }
            else if (lot < SHORT_HOMING)
            {
                attack_type_status = ATTACK_TYPE_STATUS.HOMINGBEAM;
            }
            else
            {
                attack_type_status = ATTACK_TYPE_STATUS.CLEAVEBEAM;

                // The cleave aim is fixed at the roll, so the warning line and the beam share one
                // angle.
                Radius();
            }
        }
        else
        {
            if (lot < LONG_BALL)
            {
                attack_type_status = ATTACK_TYPE_STATUS.ENERGYBALL;
            }
            else
            {
                attack_type_status = ATTACK_TYPE_STATUS.HOMINGBEAM;
            }
        }

        ChangeAnimatorTrigger();
        Notice();
    }

    public void ChangeAnimatorTrigger()
    {
        animator.SetTrigger("Attack");
    }

    private void AttackAction()
    {
        switch (attack_type_status)
        {
            case ATTACK_TYPE_STATUS.ENERGYBALL:
                EnergyBallAction();
                // Balls need no follow-up, so the boss returns to waiting right away; the beam
                // cases leave this to the beam.
                AfterAttackAction();
                break;

            case ATTACK_TYPE_STATUS.CLEAVEBEAM:
                CleaveBeam();
                break;

            case ATTACK_TYPE_STATUS.HOMINGBEAM:
                HomingBeamAction();
                break;
        }
    }

    public void AfterAttackAction()
    {
        animator.SetTrigger("Waiting");
        attackintervalflg = false;
        bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.NONE;
    }

    
    private void EnergyBallAction()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ENERGYBALL, 1);

        Vector3 pointPos = transform.localPosition + new Vector3(0, 0.14f, 0);

        for(int i = 0; i < 4; i++)
        {
            var attackObj = Instantiate(attackPref[0], pointPos, Quaternion.identity);
            var ene = attackObj.GetComponent<EnergyBall>();
            // Each ball gets floor(1.2x) the boss's power, so 25 becomes 30; all four start at one
            // point and spread by their own random aim.
            ene.attackpower = Mathf.FloorToInt(bossManager.attackpower * 1.2f);
        }
    }

    private void HomingBeamAction()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BEAM, 1);

        Vector3 pointPos = transform.localPosition + new Vector3(0, 0.16f, 0);

        // attack_type_status is already set at this point, which matters because Beam's Awake
        // reads it during Instantiate.
        var attackObj = Instantiate(attackPref[1], pointPos, Quaternion.identity);
        var beam = attackObj.GetComponent<Beam>();

        beam.radius = beamRadius;
        beam.attackpower = bossManager.attackpower;
    }

    private void CleaveBeam()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.CLEAVEBEAM, 1);

        Vector3 pointPos = transform.localPosition + new Vector3(0, 0.16f, 0);

        var attackObj = Instantiate(attackPref[1], pointPos, Quaternion.identity);
        var beam = attackObj.GetComponent<Beam>();

        // Starting 40 degrees before the aim lets the beam's 80-degree sweep end 40 degrees past
        // it. Power is floor(0.8x), so 25 becomes 20.
        beam.radius = beamRadius - 40;
        beam.attackpower = Mathf.FloorToInt(bossManager.attackpower * 0.8f);
    }

    //**** 魔王からキャラまでの距離を測るメソッド ****//
    private void Radius()
    {
        // The angle is measured from the beam's spawn point, 0.16 above the boss, so it matches
        // where the beam starts.
        Vector3 p = transform.localPosition + new Vector3(0, 0.16f, 0);
        Vector3 character = bossManager.chara.position;
        float radian = Mathf.Atan2(character.y - p.y, character.x - p.x);
        beamRadius = radian * 180.0f / Mathf.PI;

        if (beamRadius < 0)
        {
            beamRadius = beamRadius + 360.0f;
        }

        beamRadius = beamRadius + 90;
    }

    //**** ビーム系魔法の場合に距離を求める ****//
    private void HomingBeamRadius()
    {
        if (attack_type_status == ATTACK_TYPE_STATUS.HOMINGBEAM)
        {
            Radius();
        }
    }

    //**** 警告演出関係 ****//
    private void Notice()
    {
        switch (attack_type_status)
        {
            case ATTACK_TYPE_STATUS.HOMINGBEAM:
                var cir = Instantiate(noticePref[0], bossManager.playerPos, Quaternion.identity).GetComponent<NoticeAction>();

                cir.destroycount = 1.5f;
                break;

            case ATTACK_TYPE_STATUS.CLEAVEBEAM:
                Vector3 pointPos = transform.localPosition + new Vector3(0, 0.16f, 0);

                var lineObj = Instantiate(noticePref[1], bossManager.playerPos, Quaternion.identity);
                var line = lineObj.GetComponent<NoticeAction>();

                // The line is spawned at the player, then moved to the beam origin with the same
                // starting angle the cleave beam uses.
                lineObj.transform.localPosition = pointPos;
                line.radius = beamRadius - 40;
                break;
        }
    }
}
