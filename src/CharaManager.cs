/*
 * Drives the player character in a Unity battle scene. Each frame it clamps the player to the
 * arena, reads joystick axes, works out one of eight facing directions, regenerates shield points
 * and switches the player collider on or off. Holding mouse button 0 while moving moves the
 * player, spawns an attack object and builds a charge. Releasing the button (type A) or
 * double-tapping (type B) fires the special attack that Start chose from the equipped amulet. The
 * giant special attack scales the player up in coroutines and multiplies hp, sp and attack by a
 * correction factor; later extensions raise that factor and EndGiantAction divides it back out.
 * Damage and SpDamage are the public hit entry points: shield overflow passes into Damage, and hp
 * at zero starts the defeat tween chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public class CharaManager : MonoBehaviour
{
    /// <summary>
    /// Duration of each half of the charge-complete flash, and both the height and the duration of
    /// the camera shake in Damage.
    /// </summary>
    private const float ANIMATION_FRAME = 0.1f;

    /// <summary>
    /// These references are fetched by tag or name in Start, so Update depends on Start having run
    /// first.
    /// </summary>
    GameData gamedata;
    SmallEnemyManager mob1;
    BattleManager battleManager;
    BattleUIManager battleUiManager;
    SoundManager soundmanager;
    /// <summary>
    /// Reassigned from each newly spawned charge object.
    /// </summary>
    Animator animator;

    public GameObject attackPref;
    public GameObject defencePref;
    public GameObject[] spAtkpref;
    public GameObject skillReadyPref;
    public GameObject chargePref;
    public GameObject damageNumEffectPref;

    /// <summary>
    /// Raw joystick axes for this frame; set to zero while the boss is being called in.
    /// </summary>
    public Vector2 movement = new Vector2();
    /// <summary>
    /// Last non-zero movement, normalized. It is only updated while the button is held and the
    /// stick is deflected, so the player keeps facing the same way when idle. CharaRadius, the
    /// gravity placement and PlayerKnockBack all read it.
    /// </summary>
    public Vector2 playerDirection = new Vector2();
    /// <summary>
    /// Live instance of chargePref while charging; chargeflg becomes true when it is created and
    /// false when a release or special attack discards it.
    /// </summary>
    GameObject charge;
    public bool chargeflg;

    public Sprite[] imgMoveUpper;
    public Sprite[] imgMoveUpperRight;
    public Sprite[] imgMoveRight;
    public Sprite[] imgMoveLowerRight;
    public Sprite[] imgMoveLower;
    public Sprite[] imgMoveLowerLeft;
    public Sprite[] imgMoveLeft;
    public Sprite[] imgMoveUpperLeft;
    public Sprite imgDefeat;
    public AudioSource[] sources;
    public SpriteRenderer sprite;

    /// <summary>
    /// Facing angle in degrees, 0 to 360, computed by CharaRadius; also used as the beam's z
    /// rotation.
    /// </summary>
    public float radius;
    public int hp;
    public int maxHp;
    public int sp;
    public int maxSp;
    public long attackPower;
    public float knockbackPower;
    public float movementSpeed;
    /// <summary>
    /// Seconds accumulated toward the next shield regeneration tick; SpDamage resets it to zero.
    /// </summary>
    public float spregenecount;
    /// <summary>
    /// Counts up while spregenestopflg is set; after 3 s ChangeSpRegeneStopFlg clears the flag, and
    /// regeneration resumes.
    /// </summary>
    public float spregenestopcount;
    public bool spregenestopflg;
    public bool shieldbreakflg;
    /// <summary>
    /// Regeneration per tick plus the carried remainder; spregFraction keeps the part below 1 so
    /// that no sp is lost to flooring.
    /// </summary>
    float spRegenerationNumber;
    float spregFraction;
    /// <summary>
    /// While either invincibility flag is set, Damage ignores the hit entirely.
    /// </summary>
    public bool continueInvincibleFlg;
    bool saInvicibleFlg;

    public DIRECTION direction;
    public CHARA_STATUS chara_status;
    public CHARGE_STATUS charge_status;
    /// <summary>
    /// Set when the charge-complete flash finishes; for type B it arms the double-tap check in
    /// Update.
    /// </summary>
    bool readyToSaFlg;
    public CHARGESTAGE_STATUS chargestage_status;
    public SPECIALATTACK_STATUS spa_status;
    public CONE_AOE_STATUS cone_aoe_status;
    public CONTROL_TYPE control_type;
    public SA_ACTIVE_TYPE sa_active_type;

    public bool giantFlg;
    /// <summary>
    /// Giant state: giantChangeCount is seconds spent as giant, and giantExtendCount triggers
    /// ExtendGiantAction once it reaches giantExtendRange (set to 10).
    /// </summary>
    float giantChangeTime;
    public float giantChangeCount;
    public int giantExtendCount;
    int giantExtendRange;
    /// <summary>
    /// Stats with the giant factor divided out, computed inside ExtendGiantAction.
    /// </summary>
    int baseHp;
    int baseSp;
    int baseAtk;
    /// <summary>
    /// Multiplier applied to hp, sp, attack and slider maxima while giant; picked by amulet option
    /// 2 rank.
    /// </summary>
    float giantCorrectionValue;

    /// <summary>
    /// Scale that EndGiantAction shrinks back to; z is 0.
    /// </summary>
    private static Vector3 PLAYER_BASIC_SCALE = new Vector3(0.9f, 0.9f, 0);

    public CNAbstractController MovementJoystick;

    /// <summary>
    /// Cycles 0, 1, 2 in ChangeSprite, so each imgMove array needs at least three sprites.
    /// </summary>
    int animationFrameNo;
    float animationTimer;
    float chargeUpCount;

    public float coneAoeCount;
    /// <summary>
    /// True for 0.5 s after a hit lands, so Damage drops any further hits in that window.
    /// </summary>
    private bool hitintervalflg;

    /// <summary>
    /// Seconds the button has been held while charging, compared against controltypeBChargetime,
    /// which Start computes.
    /// </summary>
    public float controltypeBChargecount;
    private float controltypeBChargetime;
    /// <summary>
    /// doubletapflg is armed on the button release after readiness; doubletapCount then times the
    /// window for the second press.
    /// </summary>
    public bool doubletapflg;
    public float doubletapCount;

    /// <summary>
    /// Makes sure the defeat sound plays once, even though DefeatAnimation1 is called on every
    /// tween update.
    /// </summary>
    bool defeatSe;

    /// <summary>
    /// Start sets DEFFENCE; Update sets ATTACK while the button is held and the stick is deflected,
    /// and NORMAL while it is held with no input.
    /// </summary>
    public enum CHARA_STATUS
    {
        NORMAL,
        DEFFENCE,
        ATTACK,
        SPECIALATTACK,
        DEAD,
    }

    /// <summary>
    /// COMPLETE once the hold time reaches controltypeBChargetime; set back to INCOMPLETE when a
    /// special attack fires.
    /// </summary>
    public enum CHARGE_STATUS
    {
        COMPLETE,
        INCOMPLETE,
    }

    public enum CHARGESTAGE_STATUS
    {
        NONE,
        CHARGE1,
        CHARGE2,
        CHARGE3,
    }

    /// <summary>
    /// Chosen once in SelectSpecialAttack from the amulet type string.
    /// </summary>
    public enum SPECIALATTACK_STATUS
    {
        PBAOE,
        BEAM,
        GIANT,
        GRAVITY,
    }

    public enum CONE_AOE_STATUS
    {
        SHORT,
        MIDDLE,
        LONG,
    }

    public enum CONTROL_TYPE
    {
        A,
        B,
    }

    /// <summary>
    /// Eight 45-degree sectors, mapped from the angle in CharaRadius.
    /// </summary>
    public enum DIRECTION
    {
        UPPER,
        UPPERRIGHT,
        RIGHT,
        LOWERRIGHT,
        LOWER,
        LOWERLEFT,
        LEFT,
        UPPERLEFT,
    }

    /// <summary>
    /// A fires on release after a full charge; B waits for readiness and then a double tap.
    /// </summary>
    public enum SA_ACTIVE_TYPE
    {
        A,
        B,
    }

    void Awake()
    {
    }

    void Start()
    {
        // Throws on start if any of the tagged GameData, BattleManager or SoundManager objects, or
        // the object named Canvas, is missing.
        gamedata = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
        battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
        soundmanager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        battleUiManager = GameObject.Find("Canvas").GetComponent<BattleUIManager>();

        // Base stat plus a floored buff. For example, with gamedata.maxHp 100 and
        // COLLECTION_BUFF_HP times collectionHp equal to 0.05, this gives 100 + floor(5.0) = 105.
        // DefaultPlayer repeats the same formulas.
        maxHp = gamedata.maxHp + Mathf.FloorToInt(gamedata.maxHp * (Constant.COLLECTION_BUFF_HP * gamedata.collectionHp));
        hp = maxHp;

        maxSp = gamedata.maxSp + Mathf.FloorToInt(gamedata.maxSp * (Constant.COLLECTION_BUFF_SP * gamedata.collectionSp));
        sp = maxSp;

        attackPower = gamedata.atk + Mathf.FloorToInt(gamedata.atk * (Constant.COLLECTION_BUFF_ATK * gamedata.collectionAtk));

        charge_status = CHARGE_STATUS.INCOMPLETE;
        spregenecount = 0;
        spregenestopcount = 0;
        // With vSync off, targetFrameRate takes effect and caps the game at 30 fps.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
        chara_status = CHARA_STATUS.DEFFENCE;
        // Must run before the branch below, which reads spa_status.
        SelectSpecialAttack();

        if (spa_status == SPECIALATTACK_STATUS.GIANT)
        {
            // Giant needs three times the base charge time, reduced by the same fraction. For
            // example, with SA_CHAGE_TIME 2 and a buff product of 0.1, this gives 6 − 0.6 = 5.4 s.
            controltypeBChargetime = Constant.SA_CHAGE_TIME * 3 - (Constant.SA_CHAGE_TIME * 3 * (Constant.COLLECTION_BUFF_SACHA * gamedata.collectionSaCha));
        }
        else
        {
            controltypeBChargetime = Constant.SA_CHAGE_TIME - (Constant.SA_CHAGE_TIME * (Constant.COLLECTION_BUFF_SACHA * gamedata.collectionSaCha));
        }
    }

    void Update()
    {
        // Runs before the game status check, so the position is clamped even when the game is not
        // playing.
        Corner();

        if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING)
        {
            if (battleManager.boss_floor_status == BattleManager.BOSS_FLOOR_STATUS.CALLINGBOSS)
            {
                // The Vector3 literal converts implicitly to Vector2.
                movement = new Vector3(0, 0, 0);
            }
            else
            {
                movement = new Vector2(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"));
            }

            //プレイヤー顔の方向
            CharaRadius();

            //SpRegen
            SpRegeneration();
            ChangeSpRegeneStopFlg();

            // Any object tagged Defence disables the player collider; otherwise
            // battleManager.playerCollisionFlg decides.
            if (!GameObject.FindGameObjectWithTag("Defence"))
            {
                if (battleManager.playerCollisionFlg)
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }
                else
                {
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }

            //電光石火
            if (giantFlg)
            {
                // Giant lasts SA_GIANT_START_CHANGE_TIME seconds. EndGiantAction clears giantFlg
                // on its first step, so this else branch starts the coroutine only once.
                if (giantChangeCount < Constant.SA_GIANT_START_CHANGE_TIME)
                {
                    giantChangeCount += Time.deltaTime;

                    // Recomputed each frame from gamedata.atk and the current factor, so a raised
                    // factor takes effect immediately.
                    attackPower = Mathf.FloorToInt(gamedata.atk * giantCorrectionValue);

                    if (giantExtendCount >= giantExtendRange)
                    {
                        giantExtendCount = 0;
                        ExtendGiantAction();
                    }
                }
                else
                {
                    StartCoroutine("EndGiantAction");
                }
            }


            //マウスボタン押下継続
            if (Input.GetMouseButton(0))
            {
                // Any non-zero axis counts as moving; a centered stick falls to NORMAL below.
                if (Mathf.Abs(movement.x) > 0 || Mathf.Abs(movement.y) > 0)
                {
                    // CharaRadius ran earlier this frame with the old playerDirection, so the
                    // facing shown catches up to this new direction on the next frame.
                    playerDirection = movement.normalized;
                    // direction is passed as its own argument, so ChangeSprite takes its timed
                    // path. With speed 0.04 the wait is 0.5 − 0.04/0.05 × 0.5 = 0.1 s per frame.
                    ChangeSprite(direction, 0.04f); //スプライトの切り替え
                    ActionMove(movement);                               //動き出す

                    chara_status = CHARA_STATUS.ATTACK;

                    // Only one PlayerAttack object exists at a time; the next one spawns once the
                    // previous one is gone.
                    if (!GameObject.FindGameObjectWithTag("PlayerAttack"))
                    {
                        if (spa_status == SPECIALATTACK_STATUS.BEAM)
                        {
                            if (GameObject.FindGameObjectWithTag("SpecialAttack"))
                            {
                                // Returning leaves Update entirely, which also skips charging and
                                // the double-tap check while a beam is active.
                                return;
                            }
                        }

                        Instantiate(attackPref, transform.localPosition, Quaternion.identity);  //攻撃判定作動
                    }
                }
                else
                {
                    chara_status = CHARA_STATUS.NORMAL;
                }

                if (chara_status != CHARA_STATUS.SPECIALATTACK)
                {
                    if ((spa_status == SPECIALATTACK_STATUS.BEAM && GameObject.FindGameObjectWithTag("SpecialAttack")) || giantFlg)
                    {
                        // While a beam is active or the player is giant, no charge builds, and the
                        // rest of Update is skipped for this frame.
                        return;
                    }
                    else
                    {
                        if (charge_status == CHARGE_STATUS.INCOMPLETE)
                        {
                            // The first held frame only spawns the charge visual; hold time starts
                            // accumulating on the frames after it.
                            if (!chargeflg)
                            {
                                chargeflg = true;
                                charge = Instantiate(chargePref, transform.localPosition, Quaternion.identity);
                                animator = charge.GetComponent<Animator>();
                            }
                            else
                            {
                                controltypeBChargecount += Time.deltaTime;

                                // On reaching the threshold, the charge visual is removed and the
                                // flash chain starts: ChargeCompleteAction1, then
                                // ChargeCompleteAction2, then ChangeChargeComplete, which sets
                                // readyToSaFlg.
                                if (controltypeBChargecount >= controltypeBChargetime)
                                {
                                    charge_status = CHARGE_STATUS.COMPLETE;
                                    Destroy(charge);
                                    ChargeCompleteAction1();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                switch (sa_active_type)
                {
                    //ボタンを離したときの処理
                    case SA_ACTIVE_TYPE.A:
                        // Only acts if a Charge-tagged object is present when the button is up. It
                        // then clears the hold time and the charge, and fires the special attack
                        // only if the charge had completed.
                        if (GameObject.FindGameObjectWithTag("Charge"))
                        {
                            controltypeBChargecount = 0;
                            Destroy(charge);
                            chargeflg = false;

                            if (charge_status == CHARGE_STATUS.COMPLETE)
                            {
                                charge_status = CHARGE_STATUS.INCOMPLETE;
                                ActionSpecialAttack();
                            }
                        }
                        break;

                    case SA_ACTIVE_TYPE.B:
                        // Releasing before completion discards the charge visual; a completed
                        // charge stays until the double tap uses it.
                        if (GameObject.FindGameObjectWithTag("Charge") && charge_status != CHARGE_STATUS.COMPLETE)
                        {
                            Destroy(charge);
                            chargeflg = false;
                        }

                        break;

                }
            }
            // Double tap: the first release arms doubletapflg, and the timer starts on the next
            // frame. If DOUBLE_TAP_INTERVAL were 0.3, a press 0.2 s later would fire and one at
            // 0.3 s would disarm.
            if (sa_active_type == SA_ACTIVE_TYPE.B && readyToSaFlg)
            {
                if (!doubletapflg)
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        doubletapflg = true;
                    }
                }
                else
                {
                    doubletapCount += Time.deltaTime;
                    if (doubletapCount < Constant.DOUBLE_TAP_INTERVAL && Input.GetMouseButtonDown(0))
                    {
                        // Firing clears every piece of charge state, including the tint and the
                        // SkillReady UI, so the next charge starts from zero.
                        charge_status = CHARGE_STATUS.INCOMPLETE;
                        readyToSaFlg = false;
                        ChangePlayerColorDefault();
                        ActionSpecialAttack();
                        if (GameObject.FindGameObjectWithTag("SkillReady"))
                        {
                            Destroy(GameObject.FindGameObjectWithTag("SkillReady").gameObject);
                        }
                        controltypeBChargecount = 0;
                        Destroy(charge);
                        doubletapCount = 0;
                        doubletapflg = false;
                        chargeflg = false;
                    }
                    else if (doubletapCount >= Constant.DOUBLE_TAP_INTERVAL)
                    {
                        doubletapCount = 0;
                        doubletapflg = false;
                    }
                }
            }
        }
    }

    void ActionMove(Vector2 movement)
    {
        // Normalizing makes diagonal speed equal straight speed. For example, movementSpeed 2 at
        // 30 fps moves about 0.067 units per frame.
        movement = movement.normalized;

        float pMoveX = movement.x * Time.deltaTime * movementSpeed;
        float pMoveY = movement.y * Time.deltaTime * movementSpeed;

        gameObject.transform.Translate(pMoveX, pMoveY, 0);
    }

    /// <summary>
    /// When dir matches the current direction, the next frame is held back until the wait has
    /// passed; on a change of direction it is shown at once. The sprite drawn is for the direction
    /// before the update at the end.
    /// </summary>
    void ChangeSprite(DIRECTION dir, float speed)
    {
        if (direction == dir)
        {
            // Wait shrinks linearly with speed: 0.05 gives 0 s and 0.04 gives 0.1 s.
            var wait = 0.5f - speed / 0.05f * 0.5f;

            animationTimer += Time.deltaTime;

            if (animationTimer < wait)
            {
                return;
            }

            animationTimer = 0;
        }

        switch (direction)
        {
            case DIRECTION.UPPER:
                sprite.sprite = imgMoveUpper[animationFrameNo];
                break;
            case DIRECTION.RIGHT:
                sprite.sprite = imgMoveRight[animationFrameNo];
                break;
            case DIRECTION.LOWER:
                sprite.sprite = imgMoveLower[animationFrameNo];
                break;
            case DIRECTION.LEFT:
                sprite.sprite = imgMoveLeft[animationFrameNo];
                break;
            case DIRECTION.UPPERRIGHT:
                sprite.sprite = imgMoveUpperRight[animationFrameNo];
                break;
            case DIRECTION.UPPERLEFT:
                sprite.sprite = imgMoveUpperLeft[animationFrameNo];
                break;
            case DIRECTION.LOWERRIGHT:
                sprite.sprite = imgMoveLowerRight[animationFrameNo];
                break;
            case DIRECTION.LOWERLEFT:
                sprite.sprite = imgMoveLowerLeft[animationFrameNo];
                break;
        }

        animationFrameNo++;

        //ループ開始
        if (animationFrameNo > 2)
        {
            animationFrameNo = 0;
        }

        direction = dir;
    }

    void ChangePlayerColorDefault()
    {
        // Mid-gray is the resting tint, and it is the 0.5 value that the charge and damage tweens
        // start from and return to.
        sprite.color = new Color(0.5f, 0.5f, 0.5f, 1);
    }

    /// <summary>
    /// Brightens RGB from 0.5 to 1 over 0.1 s, ignoring time scale, then hands off to
    /// ChargeCompleteAction2.
    /// </summary>
    void ChargeCompleteAction1()
    {
        var hash = new Hashtable();

        hash.Add("ignoretimescale", true);
        hash.Add("from", 0.5f);
        hash.Add("to", 1f);
        hash.Add("time", ANIMATION_FRAME);
        hash.Add("onupdate", "ChangePlayerColorCharge");
        hash.Add("oncomplete", "ChargeCompleteAction2");

        iTween.ValueTo(gameObject, hash);
    }

    /// <summary>
    /// Dims back from 1 to 0.5 over another 0.1 s, then calls ChangeChargeComplete.
    /// </summary>
    void ChargeCompleteAction2()
    {
        var hash = new Hashtable();

        hash.Add("ignoretimescale", true);
        hash.Add("from", 1f);
        hash.Add("to", 0.5f);
        hash.Add("time", ANIMATION_FRAME);
        hash.Add("onupdate", "ChangePlayerColorCharge");
        hash.Add("oncomplete", "ChangeChargeComplete");

        iTween.ValueTo(gameObject, hash);
    }

    void ChangePlayerColorCharge(float value)
    {
        sprite.color = new Color(value, value, value, sprite.color.a);
    }

    /// <summary>
    /// Plays the completion sound, creates the SkillReady UI under SkillReadyPlace unless one
    /// exists, then marks the charge as ready and applies the yellowish tint.
    /// </summary>
    void ChangeChargeComplete()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.CHARGECOMPLETE);

        if (!GameObject.FindGameObjectWithTag("SkillReady"))
        {
            var skillReady = GameObject.Instantiate(skillReadyPref);
            skillReady.transform.SetParent(GameObject.FindGameObjectWithTag("SkillReadyPlace").transform, false);
        }
        readyToSaFlg = true;
        ChangePlayerColorReadyToSa();
    }

    void ChangePlayerColorReadyToSa()
    {
        // Yellowish tint marking readiness; DamageAnimation2 puts it back after a hit flash.
        sprite.color = new Color(0.55f, 0.55f, 0.25f, 1);
    }

    void SelectSpecialAttack()
    {
        // D and E both map to GIANT. Any other string leaves spa_status at its default value,
        // PBAOE.
        switch (gamedata.equipAmuletType)
        {
            case "A":
                spa_status = SPECIALATTACK_STATUS.PBAOE;
                break;

            case "B":
                spa_status = SPECIALATTACK_STATUS.GRAVITY;
                break;

            case "C":
                spa_status = SPECIALATTACK_STATUS.BEAM;
                break;

            case "D":
                spa_status = SPECIALATTACK_STATUS.GIANT;
                break;

            case "E":
                spa_status = SPECIALATTACK_STATUS.GIANT;
                break;
        }
    }

    void ActionSpecialAttack()
    {
        // Every special attack grants 0.5 s of damage immunity first.
        ChangeSaInvincibleFlg1();

        switch (spa_status)
        {
            case SPECIALATTACK_STATUS.PBAOE:

                var scaleNum = new Vector2(0, 0);
                var option1 = 0f;

                // The final scale is 2.5 times the option 1 rank value; an option 1 outside 1 to 3
                // leaves option1 at 0 and the scale at zero.
                scaleNum = new Vector2(2.5f, 2.5f);

                switch (gamedata.equipAmuletOption1)
                {
                    case 1:
                        option1 = Constant.SA_PBAOE_OPTION1_RANK1;
                        break;
                    case 2:
                        option1 = Constant.SA_PBAOE_OPTION1_RANK2;
                        break;
                    case 3:
                        option1 = Constant.SA_PBAOE_OPTION1_RANK3;
                        break;
                }

                SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SPECIALATTACK1);

                var spAttack = Instantiate(spAtkpref[0]);
                spAttack.transform.position = transform.position;
                spAttack.transform.localScale = scaleNum * option1;

                chargestage_status = CHARGESTAGE_STATUS.NONE;

                break;

            case SPECIALATTACK_STATUS.GRAVITY:

                SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SPECIALATTACK2);

                var gravity = Instantiate(spAtkpref[1]);
                GravityAction gra_act = gravity.GetComponent<GravityAction>();
                // Placed one unit ahead along playerDirection, or on the player if it has never
                // moved.
                gravity.transform.position = transform.position + new Vector3(playerDirection.x, playerDirection.y, 0);
                gra_act.suctionPower = 1f;

                chargestage_status = CHARGESTAGE_STATUS.NONE;

                break;

            case SPECIALATTACK_STATUS.BEAM:

                var scale = new Vector2(0, 0);
                var option = 0f;
                var option2 = 0f;

                scale = new Vector2(-0.5f, -1);

                switch (gamedata.equipAmuletOption1)
                {
                    case 1:
                        option = Constant.SA_CONEAOE_OPTION1_RANK1;
                        break;
                    case 2:
                        option = Constant.SA_CONEAOE_OPTION1_RANK2;
                        break;
                    case 3:
                        option = Constant.SA_CONEAOE_OPTION1_RANK3;
                        break;
                }

                switch (gamedata.equipAmuletOption2)
                {
                    case 1:
                        option2 = Constant.SA_CONEAOE_OPTION2_RANK1;
                        break;
                    case 2:
                        option2 = Constant.SA_CONEAOE_OPTION2_RANK2;
                        break;
                    case 3:
                        option2 = Constant.SA_CONEAOE_OPTION2_RANK3;
                        break;
                }

                SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SPECIALATTACK3);

                var spBeam = Instantiate(spAtkpref[2]);
                SpecialAttackAction specialAttackAction = spBeam.GetComponent<SpecialAttackAction>();
                spBeam.transform.localPosition = transform.localPosition;
                // Width is −0.5 times the option 1 value and height is fixed at −1, and the beam
                // is rotated to the facing angle. Option 2 sets how long it lasts.
                spBeam.transform.localScale = new Vector2(scale.x * option, scale.y);//ビーム放出
                spBeam.transform.eulerAngles = new Vector3(0, 0, radius); //ビームはプレイヤーの前方に出現
                specialAttackAction.sa3Destroytime = option2;

                chargestage_status = CHARGESTAGE_STATUS.NONE;

                break;

            case SPECIALATTACK_STATUS.GIANT:

                //電光石火
                if (!giantFlg)
                {
                    // The coroutine runs up to its first yield before giantFlg is set, and it has
                    // already chosen giantCorrectionValue by then.
                    StartCoroutine("StartGiantAction");
                    giantFlg = true;
                }
                else
                {
                    ExtendGiantAction();
                }

                break;
        }
    }

    /// <summary>
    /// Grows in three steps 0.2 s apart. For example, scale 0.9 with size 2 gives a target of 1.8
    /// and a step of 0.3, so the scale goes 1.2, 1.5, then 1.8. After that, stats and slider maxima
    /// are multiplied.
    /// </summary>
    IEnumerator StartGiantAction()
    {
        var size = 0.0f;
        var targetScale = new Vector3(0, 0, 0);
        var growStep = new Vector3(0, 0, 0);

        giantExtendRange = 10;

        switch (gamedata.equipAmuletOption1)
        {
            case 1:
                size = Constant.SA_GIANT_OPTION1_RANK1;
                break;
            case 2:
                size = Constant.SA_GIANT_OPTION1_RANK2;
                break;
            case 3:
                size = Constant.SA_GIANT_OPTION1_RANK3;
                break;
        }

        switch (gamedata.equipAmuletOption2)
        {
            case 1:
                giantCorrectionValue = Constant.SA_GIANT_OPTION2_RANK1;
                break;
            case 2:
                giantCorrectionValue = Constant.SA_GIANT_OPTION2_RANK2;
                break;
            case 3:
                giantCorrectionValue = Constant.SA_GIANT_OPTION2_RANK3;
                break;
        }

        targetScale = transform.localScale * size;
        // Two steps of a third are added, and the last step snaps to targetScale, so rounding
        // cannot leave the scale off target.
        growStep = (targetScale - transform.localScale) / 3.0f;

        for (int i = 0; i < 3; i++)
        {
            if (i < 2)
            {
                transform.localScale = transform.localScale + growStep;
                yield return new WaitForSeconds(0.2f);
                continue;
            }
            transform.localScale = targetScale;
        }


        // Stats are scaled only after the growth finishes, about 0.4 s in, while Update has been
        // using the new factor for attack since the start.
        hp = Mathf.FloorToInt(hp * giantCorrectionValue);
        sp = Mathf.FloorToInt(sp * giantCorrectionValue);
        attackPower = Mathf.FloorToInt(gamedata.atk * giantCorrectionValue);

        battleUiManager.hpSlider.maxValue = Mathf.FloorToInt(maxHp * giantCorrectionValue);
        battleUiManager.shiedSlider.maxValue = Mathf.FloorToInt(maxSp * giantCorrectionValue);

        giantChangeTime = Constant.SA_GIANT_START_CHANGE_TIME;
    }

    /// <summary>
    /// Grows by SA_GIANT_ADD_SIZE up to size_limit, and raises the factor while keeping hp and sp
    /// in proportion. For example, hp 150 at factor 1.5 gives baseHp 100; a factor of 1.7 then
    /// gives hp 170.
    /// </summary>
    void ExtendGiantAction()
    {
        var size_add = Constant.SA_GIANT_ADD_SIZE;
        var size_limit = 0.0f;
        var correctionLimit = 0.0f;

        switch (gamedata.equipAmuletOption1)
        {
            case 1:
                size_limit = 0.9f * (Constant.SA_GIANT_OPTION1_RANK1 + 0.3f);
                break;
            case 2:
                size_limit = 0.9f * (Constant.SA_GIANT_OPTION1_RANK2 + 0.5f);

                break;
            case 3:
                size_limit = 0.9f * (Constant.SA_GIANT_OPTION1_RANK3 + 1.0f);
                break;
        }

        switch (gamedata.equipAmuletOption2)
        {
            case 1:
                correctionLimit = Constant.SA_GIANT_OPTION2_RANK1 + 0.3f;
                break;
            case 2:
                correctionLimit = Constant.SA_GIANT_OPTION2_RANK2 + 0.5f;
                break;
            case 3:
                correctionLimit = Constant.SA_GIANT_OPTION2_RANK3 + 1.0f;
                break;

        }

        // Scale is compared as an absolute value; once x or y reaches the limit, both are set to
        // it.
        if (transform.localScale.x < size_limit)
        {
            if (transform.localScale.y < size_limit)
            {
                transform.localScale = transform.localScale + new Vector3(size_add, size_add, 0);
            }
            else
            {
                transform.localScale = new Vector3(size_limit, size_limit, 0);
            }
        }
        else
        {
            transform.localScale = new Vector3(size_limit, size_limit, 0);
        }

        baseHp = Mathf.FloorToInt(hp / giantCorrectionValue);
        baseSp = Mathf.FloorToInt(sp / giantCorrectionValue);
        // The factor rises by SA_GIANT_ADD_STATUS per extension but is held at correctionLimit,
        // which is the rank value plus 0.3, 0.5 or 1.0.
        if (giantCorrectionValue < correctionLimit) //+副作用の大きさ
        {
            // The check comes before adding, so one step can pass correctionLimit; the next call
            // pulls it back down to the limit.
            giantCorrectionValue = giantCorrectionValue + Constant.SA_GIANT_ADD_STATUS; //HP/Sp副作用
        }
        else
        {
            giantCorrectionValue = correctionLimit;
        }

        battleUiManager.hpSlider.maxValue = Mathf.FloorToInt(maxHp * giantCorrectionValue);
        battleUiManager.shiedSlider.maxValue = Mathf.FloorToInt(maxSp * giantCorrectionValue);

        hp = Mathf.FloorToInt(baseHp * giantCorrectionValue);
        sp = Mathf.FloorToInt(baseSp * giantCorrectionValue);
        attackPower = Mathf.FloorToInt(gamedata.atk * giantCorrectionValue);
    }

    /// <summary>
    /// Clearing giantFlg and the counter first stops Update from starting this coroutine again
    /// during the shrink.
    /// </summary>
    IEnumerator EndGiantAction()
    {
        giantChangeCount = 0;
        giantFlg = false;

        // Mirrors the growth: two thirds of the difference are removed 0.2 s apart, then the scale
        // snaps to PLAYER_BASIC_SCALE.
        var shrinkStep = (transform.localScale - PLAYER_BASIC_SCALE) / 3.0f;

        for (int i = 0; i < 3; i++)
        {
            if (i < 2)
            {
                transform.localScale = transform.localScale - shrinkStep;
                yield return new WaitForSeconds(0.2f);
                continue;
            }
            transform.localScale = PLAYER_BASIC_SCALE;
        }

        battleUiManager.hpSlider.maxValue = maxHp;
        battleUiManager.shiedSlider.maxValue = maxSp;
        // Divides the factor back out. For example, hp 170 at factor 1.7 returns to 100.
        hp = Mathf.FloorToInt(hp / giantCorrectionValue);
        sp = Mathf.FloorToInt(sp / giantCorrectionValue);
        attackPower = gamedata.atk;

        chargestage_status = CHARGESTAGE_STATUS.NONE;
    }

    /// <summary>
    /// Clamps the player into the rectangle between MIN_POSITION and MAX_POSITION. Corners are
    /// tested before single edges, so a point past two edges lands exactly on that corner.
    /// Assigning a Vector2 sets z to 0.
    /// </summary>
    public void Corner()
    {
        //四角の外に落ちないように
        var PosX = gameObject.transform.localPosition.x;
        var PosY = gameObject.transform.localPosition.y;

        if (PosX <= Constant.MIN_POSITION[0] && PosY <= Constant.MIN_POSITION[1])
        {
            gameObject.transform.localPosition = new Vector2(Constant.MIN_POSITION[0], Constant.MIN_POSITION[1]);
        }
        else if (PosX >= Constant.MAX_POSITION[0] && PosY <= Constant.MIN_POSITION[1])
        {
            gameObject.transform.localPosition = new Vector2(Constant.MAX_POSITION[0], Constant.MIN_POSITION[1]);
        }
        else if (PosX >= Constant.MAX_POSITION[0] && PosY >= Constant.MAX_POSITION[1])
        {
            gameObject.transform.localPosition = new Vector2(Constant.MAX_POSITION[0], Constant.MAX_POSITION[1]);
        }
        else if (PosX <= Constant.MIN_POSITION[0] && PosY >= Constant.MAX_POSITION[1])
        {
            gameObject.transform.localPosition = new Vector2(Constant.MIN_POSITION[0], Constant.MAX_POSITION[1]);
        }
        else if (PosX >= Constant.MAX_POSITION[0])
        {
            gameObject.transform.localPosition = new Vector2(Constant.MAX_POSITION[0], PosY);
        }
        else if (PosY <= Constant.MIN_POSITION[1])
        {
            gameObject.transform.localPosition = new Vector2(PosX, Constant.MIN_POSITION[1]);
        }
        else if (PosY >= Constant.MAX_POSITION[1])
        {
            gameObject.transform.localPosition = new Vector2(PosX, Constant.MAX_POSITION[1]);
        }
        else if (PosX <= Constant.MIN_POSITION[0])
        {
            gameObject.transform.localPosition = new Vector2(Constant.MIN_POSITION[0], PosY);
        }
    }

    //プレイヤー顔の方向
    void CharaRadius()
    {
        var basis = new Vector3(0, 0, 0);
        var radian = Mathf.Atan2(playerDirection.y - basis.y, playerDirection.x - basis.x);
        radius = radian * 180 / Mathf.PI;
        if (radius < 0)
        {
            radius += 360;
        }

        //上左下右8方向の向き
        if (radius < 22.5f)
        {
            direction = DIRECTION.RIGHT;
        }
        else if (radius >= 22.5f && radius < 67.5f)
        {
            direction = DIRECTION.UPPERRIGHT;
        }
        else if (radius >= 67.5f && radius < 112.5f)
        {
            direction = DIRECTION.UPPER;
        }
        else if (radius >= 112.5f && radius < 157.5f)
        {
            direction = DIRECTION.UPPERLEFT;
        }
        else if (radius >= 157.5f && radius < 202.5f)
        {
            direction = DIRECTION.LEFT;
        }
        else if (radius >= 202.5f && radius < 247.5f)
        {
            direction = DIRECTION.LOWERLEFT;
        }
        else if (radius >= 247.5f && radius < 292.5f)
        {
            direction = DIRECTION.LOWER;
        }
        else if (radius >= 292.5f && radius < 337.5f)
        {
            direction = DIRECTION.LOWERRIGHT;
        }
        else
        {
            direction = DIRECTION.RIGHT;
        }
    }

    //ダメージ関数
    public void Damage(int dmg, Vector3 move)
    {

        if (!hitintervalflg)
        {
            if (!continueInvincibleFlg && !saInvicibleFlg)
            {
                hitintervalflg = true;
                Invoke("HitIntervalFlgChange", 0.5F);

                hp = hp - dmg;

                // While the stage status is CLEAR, a lethal hit leaves 1 hp, so defeat cannot
                // happen after a clear.
                if (battleManager.game_status == BattleManager.GAME_STATUS.CLEAR && hp <= 0)
                {
                    hp = 1;
                }

                //ダメージの数字表示
                var damageNum = Instantiate(damageNumEffectPref, transform.localPosition + new Vector3(0, 0.15f, 0), Quaternion.identity);
                damageNum.GetComponent<Damege>().damage_status = global::Damege.DAMAGE_STATUS.PLAYER;
                damageNum.GetComponent<Damege>().SetDmg(dmg);

                SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.COLLISION);

                //カメラを揺らす
                iTween.ShakePosition(
                GameObject.FindGameObjectWithTag("MainCamera").gameObject,
                iTween.Hash(
                    "ignoretimescale", true,
                    "y", ANIMATION_FRAME,
                    "time", ANIMATION_FRAME
                ));

                DamageAnimation1();

                battleManager.SaveComboCount();
                battleManager.ResetComboCounter();

                //死亡判定
                if (hp <= 0)
                {
                    DefeatAction();
                }
                transform.Translate(move.x * knockbackPower, move.y * knockbackPower, 0); //プレイヤーノックバック
            }
        }
    }

    void HitIntervalFlgChange()
    {
        hitintervalflg = false;
    }

    /// <summary>
    /// Skipped when the charge is COMPLETE but readyToSaFlg is not yet set, which is the window of
    /// the charge-complete flash that also writes the sprite color.
    /// </summary>
    void DamageAnimation1()
    {
        if (charge_status == CHARGE_STATUS.COMPLETE && !readyToSaFlg)
        {
            return;
        }

        // Green and blue fall from 0.5 to 0 while red is kept, turning the sprite red over 0.05 s.
        var hash = new Hashtable();

        hash.Add("ignoretimescale", true);
        hash.Add("from", 0.5f);
        hash.Add("to", 0f);
        hash.Add("time", 0.05f);
        hash.Add("onupdate", "ChangePlayerColorDamage");
        hash.Add("oncomplete", "DamageAnimation2");

        iTween.ValueTo(gameObject, hash);
    }

    void DamageAnimation2()
    {
        var hash = new Hashtable();

        hash.Add("ignoretimescale", true);
        hash.Add("from", 0f);
        hash.Add("to", 0.5f);
        hash.Add("time", 0.05f);
        hash.Add("onupdate", "ChangePlayerColorDamage");

        // If a charge is ready, the yellow tint is restored afterwards instead of leaving
        // mid-gray.
        if (readyToSaFlg)
        {
            hash.Add("oncomplete", "ChangePlayerColorReadyToSa");
        }

        iTween.ValueTo(gameObject, hash);
    }

    void ChangePlayerColorDamage(float value)
    {
        // Only green and blue change; red and alpha keep their current values.
        sprite.color = new Color(sprite.color.r, value, value, sprite.color.a);
    }

    /// <summary>
    /// Disables the collider, switches to the game over music, stops any value tweens so no color
    /// flash overwrites the defeat look, opens the game over window, ends the giant state, then
    /// runs a 1.5 s spin tween from 0 to 15.
    /// </summary>
    void DefeatAction()
    {
        GetComponent<BoxCollider2D>().enabled = false;
        SoundManager.Instance.PlayBGM(SoundManager.ENUM_BGM.GAMEOVER, 0.6f, false);
        iTween.Stop(gameObject, "value");
        ChangePlayerColorDefault();
        sprite.sortingLayerName = "DefeatPlayer";
        battleManager.CallGameOverWindow();

        if (giantFlg)
        {
            StartCoroutine("EndGiantAction");
        }

        var hash = new Hashtable();

        hash.Add("ignoretimescale", true);
        hash.Add("from", 0f);
        hash.Add("to", 15f);
        hash.Add("time", 1.5f);
        hash.Add("onupdate", "DefeatAnimation1");
        hash.Add("oncomplete", "DefeatAnimation2");

        iTween.ValueTo(gameObject, hash);
    }

    /// <summary>
    /// Each whole value picks a facing in the order lower, left, upper, right, repeating three
    /// times. From 13 onward the defeat sprite shows and the sound plays once.
    /// </summary>
    void DefeatAnimation1(float value)
    {
        if (value >= 13)
        {
            sprite.sprite = imgDefeat;

            if (!defeatSe)
            {
                defeatSe = true;
                SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.PLAYERDEFEAT);
            }
        }
        else if (value >= 12)
        {
            sprite.sprite = imgMoveLower[0];
        }
        else if (value >= 11)
        {
            sprite.sprite = imgMoveRight[0];
        }
        else if (value >= 10)
        {
            sprite.sprite = imgMoveUpper[0];
        }
        else if (value >= 9)
        {
            sprite.sprite = imgMoveLeft[0];
        }
        else if (value >= 8)
        {
            sprite.sprite = imgMoveLower[0];
        }
        else if (value >= 7)
        {
            sprite.sprite = imgMoveRight[0];
        }
        else if (value >= 6)
        {
            sprite.sprite = imgMoveUpper[0];
        }
        else if (value >= 5)
        {
            sprite.sprite = imgMoveLeft[0];
        }
        else if (value >= 4)
        {
            sprite.sprite = imgMoveLower[0];
        }
        else if (value >= 3)
        {
            sprite.sprite = imgMoveRight[0];
        }
        else if (value >= 2)
        {
            sprite.sprite = imgMoveUpper[0];
        }
        else if (value >= 1)
        {
            sprite.sprite = imgMoveLeft[0];
        }
        else
        {
            sprite.sprite = imgMoveLower[0];
        }
    }

    void DefeatAnimation2()
    {
        // Called when the spin tween completes: it restores the normal sorting layer and asks
        // GameOver to show its display.
        sprite.sortingLayerName = "Player";
        GameObject.FindGameObjectWithTag("GameOver").GetComponent<GameOver>().OnGameOverDisplay();
    }

    /// <summary>
    /// Shield damage. For example, sp 10 and dmg 25 leaves sp at −15, shows 10, passes 15 to Damage
    /// with no knockback, and sets sp to 0. Damage can still drop that overflow during its hit
    /// interval or invincibility.
    /// </summary>
    public void SpDamage(int dmg) //シールド減少
    {
        sp = sp - dmg;

        //ダメージの数字表示
        var damageNum = Instantiate(damageNumEffectPref, transform.localPosition + new Vector3(0, 0.15f, 0), Quaternion.identity);
        damageNum.GetComponent<Damege>().damage_status = global::Damege.DAMAGE_STATUS.SHIELD;

        if (sp >= 0)
        {
            damageNum.GetComponent<Damege>().SetDmg(dmg);
        }
        else
        {
            damageNum.GetComponent<Damege>().SetDmg(dmg + sp); //シールド分だけ表示
            Damage(-1 * sp, new Vector3(0, 0, 0));//シールドを超えたダメージ分は貫通ダメージ
            sp = 0;
        }

        // Any shield hit restarts the regeneration timers.
        spregenecount = 0;
        spregenestopcount = 0;
    }

    /// <summary>
    /// Paused while a Defence object exists or spregenestopflg is set. Each tick adds maxSp/25 and
    /// carries the fraction forward. For example, maxSp 110 gives 4.4 per tick, added as 4, 4, 5,
    /// and so on.
    /// </summary>
    void SpRegeneration() //シールド再生関数
    {
        if (GameObject.FindGameObjectWithTag("Defence"))
        {
            return;
        }

        if (!spregenestopflg && sp < maxSp)
        {
            spregenecount += Time.deltaTime; //起動までの時間

            //発動
            if (spregenecount >= 0.1 - (Constant.COLLECTION_BUFF_SPREG * gamedata.collectionSpReg))
            {
                spRegenerationNumber = maxSp / 25.0f + spregFraction;
                spregFraction = spRegenerationNumber % 1;

                sp = sp + Mathf.FloorToInt(spRegenerationNumber);
                spregenecount = 0;

                if (sp >= maxSp)
                {
                    sp = maxSp;
                }
            }
        }


        // Once any shield is back after a break, the UI shield flag and the break flag are both
        // cleared.
        if (sp > 0 && shieldbreakflg)
        {
            battleUiManager.playerShieldFlg = false;
            shieldbreakflg = false;
        }
    }

    void ChangeSpRegeneStopFlg()
    {
        if (spregenestopflg)
        {
            spregenestopcount += Time.deltaTime; //起動までの時間

            //発動
            if (spregenestopcount >= 3.0f)
            {
                spregenestopcount = 0;
                spregenestopflg = false;
            }
        }
    }

    //被ダメージ時のノックバック関数
    public void PlayerKnockBack()
    {
        transform.Translate(playerDirection.x * -1 * knockbackPower,
        playerDirection.y * -1 * knockbackPower, 0);
    }

    /// <summary>
    /// Restores status, charge and shield state and recomputes stats with the same formulas as
    /// Start; giantFlg, readyToSaFlg and the scale are left as they are.
    /// </summary>
    public void DefaultPlayer()
    {
        chara_status = CHARA_STATUS.NORMAL;
        charge_status = CHARGE_STATUS.INCOMPLETE;
        chargestage_status = CHARGESTAGE_STATUS.NONE;
        chargeflg = false;
        spregenestopflg = false;
        shieldbreakflg = false;
        battleUiManager.playerShieldFlg = false;
        spregFraction = 0;

        maxHp = gamedata.maxHp + Mathf.FloorToInt(gamedata.maxHp * (Constant.COLLECTION_BUFF_HP * gamedata.collectionHp));
        hp = maxHp;
        maxSp = gamedata.maxSp + Mathf.FloorToInt(gamedata.maxSp * (Constant.COLLECTION_BUFF_SP * gamedata.collectionSp));
        sp = maxSp;
        attackPower = gamedata.atk + Mathf.FloorToInt(gamedata.atk * (Constant.COLLECTION_BUFF_ATK * gamedata.collectionAtk));

        spregenecount = 0;
        spregenestopcount = 0;
        controltypeBChargecount = 0;
        giantChangeCount = 0;
        giantExtendCount = 0;

        sprite.sprite = imgMoveUpper[0];
        sprite.sortingLayerName = "Player";

        gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Public entry for a 3 s invincibility window; Invoke calls the reset method by name.
    /// </summary>
    public void ChangeContinueInvincibleFlg1()
    {
        continueInvincibleFlg = true;
        Invoke("ChangeContinueInvincibleFlg2", 3);
    }

    void ChangeContinueInvincibleFlg2()
    {
        continueInvincibleFlg = false;
    }

    /// <summary>
    /// A second call within 0.5 s adds another Invoke, but the earlier one still clears the flag at
    /// its own time.
    /// </summary>
    void ChangeSaInvincibleFlg1()
    {
        // Damage checks saInvicibleFlg, so setting it here blocks damage for 0.5 s.
        saInvicibleFlg = true;
        Invoke("ChangeSaInvincibleFlg2", 0.5f);
    }

    void ChangeSaInvincibleFlg2()
    {
        saInvicibleFlg = false;
    }
}
