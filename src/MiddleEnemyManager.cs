/*
 * A mid-sized enemy that steers toward the player, takes damage, shows a floating HP slider and
 * grants rewards on defeat. Update keeps the slider on the enemy and flips walk sprites. While the
 * enemy is NORMAL and not attacking, Update also re-aims movement at the player. Hits arrive
 * through Damege or SpecialAttackDamege, or from a PlayerAttack collision in OnCollisionStay2D.
 * Each hit lowers hp, reports to BattleManager and pushes the enemy back unless it touches a wall.
 * A one-second timer returns it to NORMAL. At zero hp, ChangeDefeatAnimation hands over to the
 * Animator, and DefeatAction pays out and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiddleEnemyManager : MonoBehaviour
{
    const float ANIMATION_FRAME = 0.1f;

    CharaManager charaManager;

    BattleManager battleManager;

    GameData gamedata;

    Animator animator;

    public GameObject hpGuage;

    GameObject hpGuageObj;

    Slider hpGuageSlider;

    /// <summary>
    /// Added to the enemy's position so the slider sits 0.35 units above it and 0.02 to the right.
    /// </summary>
    Vector3 hpGuageOffset = new Vector3(0.02f, 0.35f, 0f);

    public Transform chara;

    public Vector3 movement;
    public Vector3 distance;
    public Vector3 playerPos;

    public double hp;
    public int attackpower;
    public float speed;

    /// <summary>
    /// A normal hit moves the enemy 0.1 units away from the player. PBAOE moves it 0.07 units, and
    /// GIANT applies a force of 0.2 instead.
    /// </summary>
    float knockbackPower = 0.1f;

    public Rigidbody2D rb;

    /// <summary>
    /// Reset to zero by each normal hit; SpecialAttackDamege leaves it as it is.
    /// </summary>
    public float hitcount;

    public int exp;
    public int gold;
    public int drop;

    public float sa3count;

    public SpriteRenderer sprite;
    public Sprite[] imgMoveUp;
    public Sprite[] imgMoveRight;
    public Sprite[] imgMoveDown;
    public Sprite[] imgMoveLeft;

    private int animationFrameNo;

    private float animationTimer;

    /// <summary>
    /// Seconds between sprite frames. At 0.2 the three-frame walk cycle repeats every 0.6 seconds.
    /// </summary>
    public float animationFrameRate;

    public GameObject damageEffectPref;
    public GameObject damageNumEffectPref;
    public GameObject[] dropPref;

    public MOB_DIRECTION mob_direction;
    public enum MOB_DIRECTION
    {
        UP = 0,
        RIGHT = 1,
        DOWN = 2,
        LEFT = 3,
    }

    public MOB_STATUS mob_status;
    public enum MOB_STATUS
    {
        NORMAL = 0,
        DAMAGE = 1,
        SPECIALDAMAGE = 2,
    }

    public ATTACK_STATUS attack_status;
    public enum ATTACK_STATUS
    {
        NONE = 0,
        ATTACK = 1,
    }

    public WALL_COLLISION_STATUS wall_collision_status;
    public enum WALL_COLLISION_STATUS
    {
        NONE = 0,
        COLLISION = 1,
    }

    /// <summary>
    /// damegeFlg stays true while damegeCount counts down. Every surviving hit resets the count to
    /// damegeCountInterval (1 second), so a steady stream of hits keeps the enemy staggered.
    /// </summary>
    bool damegeFlg;
    float damegeCount;
    int damegeCountInterval = 1;

    /// <summary>
    /// Set by a PlayerAttack hit and cleared by a delayed Invoke, so one attack collider deals
    /// damage at most once per interval.
    /// </summary>
    bool damageIntervalFlg;

    /// <summary>
    /// While true, hits skip knockback so the enemy is not pushed further into a wall.
    /// </summary>
    bool touchWallFlg;

    /// <summary>
    /// The order matters: chara must be assigned before MakePlayerDirection, and hp must already
    /// hold its starting value because CallHpGuage fixes the slider maximum from it.
    /// </summary>
    void Awake()
    {
        transform.SetParent(GameObject.FindGameObjectWithTag("MobPlace").transform, false);

        mob_status = MOB_STATUS.NORMAL;

        charaManager = GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>();

        chara = GameObject.FindGameObjectWithTag("Player").transform;

        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();

        CallHpGuage();

        MakePlayerDirection();


        sa3count = 0f;

        animator = GetComponent<Animator>();
        // Kept off so ChangeSprite drives the sprite; it is switched on only for the defeat
        // animation.
        animator.enabled = false;
    }

    void Start()
    {
        // Found in Start rather than Awake; DefeatAction and DropGoldAction read the collection
        // buffs from it.
        gamedata = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
    }

    void Update()
    {
        UpdateHpGuage();
        
        if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING)
        {
            ChangeSprite();

            if (damegeFlg == true)
            {
                damegeCount -= Time.deltaTime;

                if (damegeCount <= 0f)
                {
                    damegeFlg = false;

                    ChangeNormalState();
                }
            }

            // The aim is frozen while staggered or attacking, so knockback direction stays
            // consistent during a hit.
            if (mob_status == MOB_STATUS.NORMAL && attack_status == ATTACK_STATUS.NONE)
            {
                MakePlayerDirection();
            }
        }
    }

    void CallHpGuage()
    {
        hpGuageObj = Instantiate(hpGuage);
        hpGuageSlider = hpGuageObj.GetComponent<Slider>();
        // The maximum is set once here, so later changes to hp only move the value, never the
        // maximum.
        hpGuageSlider.maxValue = (int)hp;
        hpGuageSlider.value = hpGuageSlider.maxValue;

        hpGuageObj.transform.SetParent(GameObject.Find("MiddleEnemyHPGuagePlace").transform, false);
        hpGuageObj.transform.position = transform.localPosition + hpGuageOffset;
    }

    void UpdateHpGuage()
    {
        if (hpGuageObj != null)
        {
            // Destroyed Unity objects compare equal to null, so this stops once
            // ChangeDefeatAnimation destroys the gauge.
            hpGuageObj.transform.position = transform.localPosition + hpGuageOffset;
            hpGuageSlider.value = (int)hp;
        }
    }

    /// <summary>
    /// Stores a unit vector from the enemy toward the player and clears any Rigidbody velocity,
    /// which also cancels a GIANT knockback force once the enemy is NORMAL again.
    /// </summary>
    void MakePlayerDirection()
    {
        playerPos = chara.position;
        distance = playerPos - transform.position;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        movement = distance.normalized;
    }

    /// <summary>
    /// Sets DAMAGE before knockback because IncomingDamageAction chooses its push from mob_status.
    /// For example, hp 30 hit by 12 leaves 18 and restarts the 1-second stagger; a hit of 30 or
    /// more starts the defeat sequence instead.
    /// </summary>
    public void Damege(long dmg)
    {
        mob_status = MOB_STATUS.DAMAGE;
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ATTACK, 1.0f);

        if (battleManager.enemyDamageEffectFlg == true)
        {
            GameObject DamegeEfectGO = Instantiate(damageEffectPref, transform.localPosition, Quaternion.identity);
            DamegeEfectGO.GetComponent<AttackEffect>().RandomActivateEffect(transform.localPosition);
        }

        if (battleManager.enemyDamageDisplayFlg == true)
        {
            GameObject DamageNumGO = Instantiate(damageNumEffectPref, transform.localPosition + new Vector3(0f, 0.15f, 0f), Quaternion.identity);
            DamageNumGO.GetComponent<Damege>().damage_status = global::Damege.DAMAGE_STATUS.ENEMY;
            DamageNumGO.GetComponent<Damege>().SetDmg(dmg);
        }

        hp -= dmg;

        battleManager.SaveDamage(dmg);

        battleManager.ComboCount();

        if (!touchWallFlg)
        {
            IncomingDamageAction();
        }

        hitcount = 0f;

        if (hp <= 0)
        {
            damegeFlg = false;

            ChangeDefeatAnimation();
        }
        else
        {
            damegeCount = damegeCountInterval;

            if (!damegeFlg)
            {
                damegeFlg = true;
            }
        }


    }

    /// <summary>
    /// Like Damege but marks SPECIALDAMAGE, so knockback follows the player's special attack type;
    /// it plays no sound, spawns no hit effect and leaves hitcount alone.
    /// </summary>
    public void SpecialAttackDamege(long dmg)
    {
        mob_status = MOB_STATUS.SPECIALDAMAGE;

        if (battleManager.enemyDamageDisplayFlg == true)
        {
            GameObject DamageNumGO = Instantiate(damageNumEffectPref, transform.localPosition + new Vector3(0f, 0.15f, 0f), Quaternion.identity);
            DamageNumGO.GetComponent<Damege>().damage_status = global::Damege.DAMAGE_STATUS.ENEMY;
            DamageNumGO.GetComponent<Damege>().SetDmg(dmg);
        }

        hp -= dmg;

        battleManager.SaveDamage(dmg);

        battleManager.ComboCount();

        if (!touchWallFlg)
        {
            IncomingDamageAction();

        }

        if (hp <= 0)
        {
            damegeFlg = false;

            ChangeDefeatAnimation();
        }
        else
        {
            damegeCount = damegeCountInterval;

            if (!damegeFlg)
            {
                damegeFlg = true;
            }
        }

    }

    /// <summary>
    /// Disabling the collider stops further collision hits, and the sprite is greyed to half
    /// brightness before the Animator's Defeat trigger takes over.
    /// </summary>
    void ChangeDefeatAnimation()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        Destroy(hpGuageObj);
        iTween.Stop(gameObject, "value");
        sprite.color = new Color(0.5f, 0.5f, 0.5f, 1);
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.VANISH, 1.0f);
        animator.enabled = true;
        animator.SetTrigger("Defeat");
    }

    /// <summary>
    /// Called from outside this class's own methods; it awards exp with the collection buff
    /// floored, for example exp 10 with a buff product of 0.25 gives 10 + 2 = 12.
    /// </summary>
    void DefeatAction()
    {
        battleManager.DecreaseTargetNumber(Constant.MIDDLE_ENEMY_POINT);

        battleManager.GetExpAction(exp + Mathf.FloorToInt(exp * (Constant.COLLECTION_BUFF_EXP * gamedata.collectionExp)));
        

        DropGoldAction();

        battleManager.KillMobCount();
        // Random.Range with ints excludes 100000, so drop counts chances out of 100000; for
        // example, drop 500 with no buff gives a 0.5% chance of spawning dropPref[1].
        int itemRandom = Random.Range(0, 100000);       

        if (itemRandom < drop + drop * (Constant.COLLECTION_BUFF_ITEM * gamedata.collectionItem))
        {
            Instantiate(dropPref[1], transform.localPosition, Quaternion.identity);
            battleManager.getItem += 1;
        }

        Destroy(gameObject);
    }

    void DropGoldAction()
    {
        // dropPref[0] is always spawned as gold, rotated -90 degrees on X, carrying the buffed
        // amount.
        GameObject goldGO = Instantiate(dropPref[0], transform.localPosition, Quaternion.Euler(-90f, 0f, 0f));
        goldGO.GetComponent<DropGold>().gold = gold + Mathf.FloorToInt(gold * (Constant.COLLECTION_BUFF_GOLD * gamedata.collectionGold));
    }

    /// <summary>
    /// This runs every physics step of contact, so damageIntervalFlg is what limits a lingering
    /// attack collider to one hit per interval.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "Wall")
        {
            touchWallFlg = true;
        }

        if (col.gameObject.tag == "PlayerAttack")
        {

            if (!damageIntervalFlg)
            {
                damageIntervalFlg = true;
                Damege(col.gameObject.GetComponent<PlayerAttackAction>().GetPlayerAttackDamage());

                // Outside giant mode a hit adds to the control type B charge; in giant mode it
                // adds to giantExtendCount and the player is not knocked back.
                if (!charaManager.giantFlg)
                {
                    charaManager.controltypeBChargecount += 1f;
                }
                else
                {
                    charaManager.giantExtendCount += 1;
                }

                if (!charaManager.giantFlg)
                {
                    charaManager.PlayerKnockBack();
                }

                // Clears damageIntervalFlg after Constant.NORMAL_ATTACK_HIT_INTERVAL seconds.
                Invoke("ChangeDamageIntervalFlg", Constant.NORMAL_ATTACK_HIT_INTERVAL);
            }
        }
        else if (col.gameObject.tag == "Player")
        {
            charaManager.PlayerKnockBack();
        }

        if (col.gameObject.tag == "Defence")
        {
            // movement points from the enemy toward the player, so this moves the player further
            // away along that line by the player's knockbackPower.
            chara.transform.Translate(movement.x * charaManager.knockbackPower, movement.y * charaManager.knockbackPower, 0f);
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "Wall")
        {
            touchWallFlg = false;
        }
    }

    void ChangeDamageIntervalFlg()
    {
        damageIntervalFlg = false;
    }

    void ChangeNormalState()
    {
        mob_status = MOB_STATUS.NORMAL;
    }

    /// <summary>
    /// transform.Translate works in local space; with no rotation, movement (0.6, 0.8) moves the
    /// enemy by (-0.06, -0.08).
    /// </summary>
    void IncomingDamageAction()
    {
        if (mob_status == MOB_STATUS.DAMAGE)
        {
            transform.Translate(movement.x * -knockbackPower, movement.y * -knockbackPower, 0f);
        }
        else if (mob_status == MOB_STATUS.SPECIALDAMAGE)
        {
            switch (charaManager.spa_status)
            {
                case CharaManager.SPECIALATTACK_STATUS.PBAOE:
                    transform.Translate(movement.x * -knockbackPower * 0.7f, movement.y * -knockbackPower * 0.7f, 0f);
                    break;
                case CharaManager.SPECIALATTACK_STATUS.GRAVITY:
                    break;
                case CharaManager.SPECIALATTACK_STATUS.BEAM:
                    break;
                case CharaManager.SPECIALATTACK_STATUS.GIANT:
                    // The push opposes the facing direction, for example LEFT pushes along +right;
                    // GRAVITY and BEAM apply no knockback.
                    switch (mob_direction)
                    {
                        case MOB_DIRECTION.LEFT:
                            gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * (knockbackPower * 2));
                            break;
                        case MOB_DIRECTION.DOWN:
                            gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * (knockbackPower * 2));
                            break;
                        case MOB_DIRECTION.RIGHT:
                            gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * (knockbackPower * -2));
                            break;
                        case MOB_DIRECTION.UP:
                            gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * (knockbackPower * -2));
                            break;
                    }
                break;
            }
        }
    }

    /// <summary>
    /// Picks the dominant axis of dir. For example, (-3, 1) fails the first three checks and gives
    /// LEFT. A tie such as (2, -2), and the zero vector, resolve to DOWN or UP.
    /// </summary>
    public void MobDirection(Vector3 dir)
    {
        if (dir.x <= 0 && dir.y <= 0)
        {
            if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
            {
                mob_direction = MOB_DIRECTION.LEFT;
            }
            else
            {
                mob_direction = MOB_DIRECTION.DOWN;
            }
        }
        else if (dir.x >= 0 && dir.y <= 0)
        {
            if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
            {
                mob_direction = MOB_DIRECTION.RIGHT;
            }
            else
            {
                mob_direction = MOB_DIRECTION.DOWN;
            }
        }
        else if (dir.x >= 0 && dir.y >= 0)
        {
            if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
            {
                mob_direction = MOB_DIRECTION.RIGHT;
            }
            else
            {
                mob_direction = MOB_DIRECTION.UP;
            }
        }
        else if (dir.x <= 0 && dir.y >= 0)
        {
            if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
            {
                mob_direction = MOB_DIRECTION.LEFT;
            }
            else
            {
                mob_direction = MOB_DIRECTION.UP;
            }
        }
    }

    /// <summary>
    /// Overshoot past animationFrameRate is dropped when the timer resets to 0, so frames never
    /// bunch up after a slow frame.
    /// </summary>
    void ChangeSprite()
    {
        animationTimer += Time.deltaTime;

        if (animationTimer >= animationFrameRate)
        {

            animationTimer = 0;
            switch (mob_direction)
            {
                case MOB_DIRECTION.UP:
                    sprite.sprite = imgMoveUp[animationFrameNo];
                    break;
                case MOB_DIRECTION.RIGHT:
                    sprite.sprite = imgMoveRight[animationFrameNo];
                    break;
                case MOB_DIRECTION.DOWN:
                    sprite.sprite = imgMoveDown[animationFrameNo];
                    break;
                case MOB_DIRECTION.LEFT:
                    sprite.sprite = imgMoveLeft[animationFrameNo];
                    break;
            }

            animationFrameNo++;

            // Frames cycle 0, 1, 2, so every imgMove array needs at least three sprites.
            if (animationFrameNo > 2)
            {
                animationFrameNo = 0;
            }
        }
    }
}
