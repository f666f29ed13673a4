/*
 * Times the Planaria boss's water attacks. While the battle is live on the boss floor, a random
 * wait is counted. When it elapses, the boss is marked as attacking and a roll decides between
 * starting the Attack animation and standing down at once. AfterAttackAction ends an attack, and
 * DissolveWater spawns the water drop with a size and pool lifetime chosen by the boss's current
 * form.
 */
using UnityEngine;

public class PlanariaAttackAction : MonoBehaviour
{
    BattleManager battleManager;
    BossManager bossManager;
    BossMovement bossMovement;
    CharaManager charamanager;
    PlanariaManager planariaManager;
    Animator animator;

    private int lot;
    public int attack_probility;

    public GameObject attackPref;

    private Vector3 direction;
    private Vector3 attackPoint;
    private Vector3 playerPos;

    public float[] attackIntervalRenge;
    public float attackinterval;
    public float attackcount;
    public bool attackintervalflg;

    private float radius;

    // Start is called before the first frame update
    void Start()
    {
        bossManager = GetComponent<BossManager>();
        bossMovement = GetComponent<BossMovement>();
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
        planariaManager = GetComponent<PlanariaManager>();

        attackinterval = Random.Range(attackIntervalRenge[0], attackIntervalRenge[1]);
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(battleManager.game_status == BattleManager.GAME_STATUS.PLAYING && battleManager.boss_floor_status == BattleManager.BOSS_FLOOR_STATUS.BOSS)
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

                bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.ATTACK;

                attackinterval = Random.Range(attackIntervalRenge[0], attackIntervalRenge[1]);
                AttackAction();
            }
        }
    }

    private void AttackAction()
    {
        // lot is 0 to 98, so attack_probility works roughly as a percentage: 30 lets 30 of 99
        // rolls through, and 99 or more always attacks.
        lot = Random.Range(0, 99);
        if(lot < attack_probility)
        {
            animator.SetTrigger("Attack");
        }
        else
        {
            // A failed roll has already restarted the timer above, so the next try waits a full
            // new interval.
            attackintervalflg = false;
            bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.NONE;
        }        
    }

    public void AfterAttackAction()
    {
        attackintervalflg = false;
        bossManager.boss_attack_status = BossManager.BOSS_ATTACK_STATUS.NONE;
        animator.SetTrigger("Waiting");
    }

    private void DissolveWater()
    {
        GameObject water = Instantiate(attackPref);
        DissolveWater wateScript = water.GetComponent<DissolveWater>();

        // Later forms throw smaller drops whose pools last less: scale 2.5 and 10 s, then 1.5 and
        // 5 s, then 1 and 3 s. FOURTH matches no case and keeps the prefab's position, scale and
        // lifetime.
        switch (planariaManager.form_status)
        {
            case PlanariaManager.FORM_STATUS.FIRST:
                water.transform.position = transform.position + new Vector3(0.05f, 0.05f, 0);
                water.transform.localScale = new Vector3(2.5f, 2.5f, 0);
                wateScript.lifetime = 10;
                break;

            case PlanariaManager.FORM_STATUS.SECOND:
                water.transform.position = transform.position + new Vector3(-0.01f, 0.1f, 0);
                water.transform.localScale = new Vector3(1.5f, 1.5f, 0);
                wateScript.lifetime = 5;
                break;

            case PlanariaManager.FORM_STATUS.THIRD:
                water.transform.position = transform.position;
                water.transform.localScale = new Vector3(1f, 1f, 0);
                wateScript.lifetime = 3;
                break;
        }

        // playerPos is copied once here, so the drop travels at 0.7 units per second to where the
        // player was at the throw.
        wateScript.playerPos = bossManager.playerPos;
        wateScript.attackpower = bossManager.attackpower;
        wateScript.speed = 0.7f;
    }
}
