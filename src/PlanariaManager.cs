/*
 * Sets up one Planaria body and, through CallPlanariaAction, splits it by form. The FIRST, SECOND
 * and THIRD forms each spawn four planariaPref copies around this body, with smaller health and
 * attack and higher speed. FOURTH spawns a gold drop, pays out experience, gold and a chance of an
 * item, then reports a boss kill. All figures come from this object's own MaxHp, attackpower and
 * speed fields, not from the BossManager they feed.
 */
using UnityEngine;

public class PlanariaManager : MonoBehaviour
{
    BossManager bossManager;
    BattleManager battleManager;
    Animator animator;

    GameData gamedata;

    public GameObject planariaPref;
    public GameObject itemPref;

    public double MaxHp;
    public int attackpower;
    public float speed;

    public int exp;
    public int gold;
    public int drop;

    public enum FORM_STATUS
    {
        FIRST,
        SECOND,
        THIRD,
        FOURTH
    }
    public FORM_STATUS form_status;

    private void Awake()
    {
        bossManager = GetComponent<BossManager>();
        gamedata = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();

        bossManager.planariaFlg = true;

        // Only the FIRST form pushes its own stats into BossManager; spawned copies have theirs
        // written by CallPlanariaAction after Instantiate.
        if (form_status == FORM_STATUS.FIRST)
        {
            bossManager.MaxHp = MaxHp;
            // hp starts at a quarter of MaxHp, so MaxHp 1600 gives hp 400.
            bossManager.hp = MaxHp / 4;
            bossManager.attackpower = attackpower;
            bossManager.speed = speed;
        }
    }

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void CallPlanariaAction()
    {
        switch (form_status)
        {
            case FORM_STATUS.FIRST:
                // Every split places its four pieces at the same offsets: two close above this
                // body and two further below.
                for (int i = 0; i < 4; i++)
                {
                    GameObject planaria = Instantiate(planariaPref);
                    BossManager boss = planaria.GetComponent<BossManager>();

                    switch (i)
                    {
                        case 0:
                            planaria.transform.position = transform.position + new Vector3(0.1f, 0.1f, 0);
                            break;

                        case 1:
                            planaria.transform.position = transform.position + new Vector3(-0.1f, 0.1f, 0);
                            break;

                        case 2:
                            planaria.transform.position = transform.position + new Vector3(0.2f, -0.2f, 0);
                            break;

                        case 3:
                            planaria.transform.position = transform.position + new Vector3(-0.2f, -0.2f, 0);
                            break;
                    }

                    planaria.transform.localScale = new Vector3(1.2f, 1.2f, 0);
                    // The divisors grow fourfold per form. With MaxHp 1600, each piece gets 100
                    // here, 25 from SECOND and 6.25 from THIRD; MaxHp is a double, so the fraction
                    // is kept.
                    boss.MaxHp = MaxHp / 16;
                    boss.hp = MaxHp / 16;
                    // Integer division drops remainders: attackpower 25 gives 12 here, 6 from
                    // SECOND and 3 from THIRD.
                    boss.attackpower = attackpower/2;
                    boss.speed = speed * 1.5f;
                }
                break;

            case FORM_STATUS.SECOND:
                for (int i = 0; i < 4; i++)
                {
                    GameObject planaria = Instantiate(planariaPref);
                    BossManager boss = planaria.GetComponent<BossManager>();

                    switch (i)
                    {
                        case 0:
                            planaria.transform.position = transform.position + new Vector3(0.1f, 0.1f, 0);
                            break;

                        case 1:
                            planaria.transform.position = transform.position + new Vector3(-0.1f, 0.1f, 0);
                            break;

                        case 2:
                            planaria.transform.position = transform.position + new Vector3(0.2f, -0.2f, 0);
                            break;

                        case 3:
                            planaria.transform.position = transform.position + new Vector3(-0.2f, -0.2f, 0);
                            break;
                    }

                    planaria.transform.localScale = new Vector3(1.2f, 1.2f, 0);
                    boss.MaxHp = MaxHp / 64;
                    boss.hp = MaxHp / 64;
                    boss.attackpower = attackpower / 4;
                    boss.speed = speed * 2;
                }
                break;


            case FORM_STATUS.THIRD:
                for (int i = 0; i < 4; i++)
                {
                    GameObject planaria = Instantiate(planariaPref);
                    BossManager boss = planaria.GetComponent<BossManager>();

                    switch (i)
                    {
                        case 0:
                            planaria.transform.position = transform.position + new Vector3(0.1f, 0.1f, 0);
                            break;

                        case 1:
                            planaria.transform.position = transform.position + new Vector3(-0.1f, 0.1f, 0);
                            break;

                        case 2:
                            planaria.transform.position = transform.position + new Vector3(0.2f, -0.2f, 0);
                            break;

                        case 3:
                            planaria.transform.position = transform.position + new Vector3(-0.2f, -0.2f, 0);
                            break;
                    }

                    planaria.transform.localScale = new Vector3(1.2f, 1.2f, 0);
                    boss.MaxHp = MaxHp / 256;
                    boss.hp = MaxHp / 256;
                    boss.attackpower = attackpower / 8;
                    boss.speed = speed * 3;
                }
                break;

            case FORM_STATUS.FOURTH:
                GameObject dropgold = Instantiate(planariaPref);
                // In this form planariaPref must carry a DropGold component, because gold is
                // written into it.
                DropGold DGscript = dropgold.GetComponent<DropGold>();

                dropgold.transform.position = transform.position;

                // exp/64 is integer division done first, so exp below 64 yields nothing; exp 640
                // gives 10 plus floor(10 times the collection bonus). 64 is 4 × 4 × 4, the number
                // of pieces after three fourfold splits.
                battleManager.GetExpAction(exp/64 + Mathf.FloorToInt(exp/64*(Constant.COLLECTION_BUFF_EXP * gamedata.collectionExp)));
                // Gold follows the same rule, so gold 6400 gives 100 plus the bonus share.
                DGscript.gold = gold/64 + Mathf.FloorToInt(gold/64 * (Constant.COLLECTION_BUFF_GOLD * gamedata.collectionGold));

                int itemRandom = Random.Range(0, 100000);
                // Item chance is out of 100000: drop 6400 with no bonus gives 100, so rolls 0 to
                // 99 win, a 0.1% chance.
                if (drop/64 + (drop/64 * (Constant.COLLECTION_BUFF_ITEM * gamedata.collectionItem)) > itemRandom)
                {
                    Instantiate(itemPref, transform.localPosition, Quaternion.identity);
                    battleManager.getItem++;
                }

                // Reported after the rewards, once per FOURTH-form call.
                battleManager.KillBossCount();
                break;
        }
    }
}
