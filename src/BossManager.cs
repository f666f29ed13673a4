/*
 * Runs the boss side of a fight. Each frame during play it recomputes the offset and unit
 * direction to the player, and BossMovement and the attack scripts read those through distance,
 * movement and playerPos. Hits come in through Damege (sound and an optional hit effect) or
 * SpecialAttackDamege, and both end in IncomingDamage, which shows a number, shrinks the boss bar
 * by no more than the remaining hp, subtracts hp and reports the damage and the combo to
 * BattleManager. At zero hp it shuts off the collider, the attack script and the movement, then
 * fires the Defeat trigger. DefeatAction pays out exp, gold and maybe an item unless planariaFlg
 * is set, then destroys the boss.
 */
using UnityEngine;

/// <summary>
/// ボス共通の管理。プレイヤーを追い、攻撃を受けてボスバーを減らし、撃破時はDefeatアニメーションの後に報酬を出す。
/// プラナリアは分裂するので、一度に何体もいる（シングルトンではない）。
/// </summary>
public class BossManager : MonoBehaviour
{
	/// <summary>
	/// All of these are found in Awake except gamedata, which is set in Start. DefeatAction reads
	/// gamedata, so it depends on Start having run.
	/// </summary>
	CharaManager charaManager;
	BattleManager battleManager;
	BattleUIManager battleUIManager;
	BossMovement bossMovement;
	GameData gamedata;
	Animator animator;

	/// <summary>
	/// Awake overwrites this with the Player-tagged transform, so any inspector value is replaced.
	/// </summary>
	public Transform chara;

	/// <summary>
	/// Refreshed by MakePlayerDirection. distance is the raw offset from the boss to the player,
	/// and movement is its unit vector.
	/// </summary>
	public Vector3 movement;
	public Vector3 distance;
	public Vector3 playerPos;

	// hp, MaxHp, attackpower, speedはプレハブの値。プラナリアはPlanariaManagerが書き込むので、ここでは書かない
	public double hp;
	public double MaxHp;
	public int attackpower;
	public float speed;

	/// <summary>
	/// exp and gold are base rewards before the collection buffs. drop is an item chance counted
	/// out of 100000 rolls.
	/// </summary>
	public int exp;
	public int gold;
	public int drop;

	public bool planariaFlg;

	// 撃破後に止める攻撃スクリプト
	public MonoBehaviour attackAction;

	public GameObject damageEffectPref;
	public GameObject damageNumEffectPref;
	// [0]がゴールド、[1]がアイテム
	public GameObject[] dropPref;

	public enum BOSS_ATTACK_STATUS
	{
		NONE,
		ATTACK
	}
	/// <summary>
	/// The attack script sets this to ATTACK and back to NONE. BossMovement checks it and stands
	/// still while it is ATTACK.
	/// </summary>
	public BOSS_ATTACK_STATUS boss_attack_status;

	/// <summary>
	/// True while a normal hit's cooldown runs. ChangeDamageIntervalFlg clears it through Invoke.
	/// </summary>
	bool damageIntervalFlg;

	void Awake()
	{
		charaManager = GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>();
		chara = GameObject.FindGameObjectWithTag("Player").transform;
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
		battleUIManager = GameObject.Find("Canvas").GetComponent<BattleUIManager>();
		bossMovement = GetComponent<BossMovement>();
		animator = GetComponent<Animator>();

		// Computes the direction once here so that distance and movement are valid before the
		// first Update. It needs chara to be assigned above.
		MakePlayerDirection();
	}

	void Start()
	{
		gamedata = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
	}

	void Update()
	{
		// Outside PLAYING the vectors keep their last values.
		if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING)
		{
			MakePlayerDirection();
		}
	}

	void MakePlayerDirection()
	{
		playerPos = chara.position;
		// Example: with the player at (1,2,0) and the boss at (1,0,0), distance is (0,2,0), whose
		// magnitude of 2 is what DragonAttackAction compares with shortrange, and movement is
		// (0,1,0).
		distance = playerPos - transform.position;
		// プレイヤーへの単位ベクトル
		movement = distance.normalized;
	}

	/// <summary>
	/// The normal-hit path plays the attack sound and, if BattleManager allows it, spawns a
	/// randomized hit effect before the shared damage step.
	/// </summary>
	public void Damege(long dmg)
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ATTACK, 1.0f);

		if (battleManager.enemyDamageEffectFlg == true)
		{
			GameObject DamegeEfectGO = Instantiate(damageEffectPref, transform.position, Quaternion.identity);
			DamegeEfectGO.GetComponent<AttackEffect>().RandomActivateEffect(transform.position);
		}

		IncomingDamage(dmg);
	}

	public void SpecialAttackDamege(long dmg)
	{
		// 必殺技は音とヒットエフェクトなし
		IncomingDamage(dmg);
	}

	/// <summary>
	/// Shared by both damage paths. It handles the optional damage number, the bar, hp, the damage
	/// total, the combo and the defeat check, in that order.
	/// </summary>
	void IncomingDamage(long dmg)
	{
		if (battleManager.enemyDamageDisplayFlg == true)
		{
			GameObject DamageNumGO = Instantiate(damageNumEffectPref, transform.position + new Vector3(0f, 0.15f, 0f), Quaternion.identity);
			// damage_status must be set before SetDmg, because SetDmg picks the text color from
			// it.
			DamageNumGO.GetComponent<Damege>().damage_status = global::Damege.DAMAGE_STATUS.ENEMY;
			DamageNumGO.GetComponent<Damege>().SetDmg(dmg);
		}

		// バーは残りHPまでしか減らさない。プラナリアは全分裂体の合計が0になった時にクリアになる
		battleUIManager.DecideBossSliderValue(dmg < hp ? dmg : hp);

		// hp is a double and may go below zero. Example: with hp 30 and dmg 50, the bar is reduced
		// by 30 and hp becomes -20, which triggers defeat.
		hp -= dmg;

		battleManager.SaveDamage(dmg);

		battleManager.ComboCount();

		// A boss at exactly 0 hp counts as defeated.
		if (hp <= 0)
		{
			ChangeDefeatAnimation();
		}
	}

	/// <summary>
	/// Puts the boss into its dying state and leaves destruction to DefeatAction.
	/// </summary>
	void ChangeDefeatAnimation()
	{
		// これ以上攻撃を受けない
		GetComponent<BoxCollider2D>().enabled = false;
		// 攻撃と移動を止め、予約中の攻撃も取り消す
		attackAction.CancelInvoke();
		// Disabling the script stops its Update timers, and the CancelInvoke above also drops any
		// pending Invoke calls.
		attackAction.enabled = false;
		bossMovement.enabled = false;
		// Halts any iTween move tween on this object so the boss does not keep sliding during the
		// Defeat animation.
		iTween.Stop(gameObject, "move");
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.VANISH, 1.0f);
		// プラナリアはDefeatのイベントCallPlanariaActionで分裂する
		animator.SetTrigger("Defeat");
	}

	// Defeatアニメーションのイベントで呼ばれる
	void DefeatAction()
	{
		// プラナリアの報酬は最後の分裂体のPlanariaManagerが出す
		if (!planariaFlg)
		{
			// Example: if COLLECTION_BUFF_EXP × collectionExp came to 0.05, a base exp of 100
			// would give 100 + floor(5) = 105.
			battleManager.GetExpAction(exp + Mathf.FloorToInt(exp * (Constant.COLLECTION_BUFF_EXP * gamedata.collectionExp)));

			// The gold drop gets its amount right after Instantiate, before its Start adds the
			// amount to BattleManager.
			GameObject goldGO = Instantiate(dropPref[0], transform.position, Quaternion.Euler(-90f, 0f, 0f));
			goldGO.GetComponent<DropGold>().gold = gold + Mathf.FloorToInt(gold * (Constant.COLLECTION_BUFF_GOLD * gamedata.collectionGold));

			// The integer Random.Range excludes its upper bound, so the roll is 0 to 99999.
			// Example: drop 500 with no buff gives a 0.5% chance.
			int itemRandom = Random.Range(0, 100000);
			if (itemRandom < drop + drop * (Constant.COLLECTION_BUFF_ITEM * gamedata.collectionItem))
			{
				Instantiate(dropPref[1], transform.position, Quaternion.identity);
				// Counts dropped items for the battle result.
				battleManager.getItem += 1;
			}

			battleManager.KillBossCount();
			battleManager.ClearAction();
		}

		// Runs for planaria bodies as well, so every defeated body is removed.
		Destroy(gameObject);
	}

	/// <summary>
	/// OnCollisionStay2D fires on every physics step while the two colliders touch, so the hit
	/// needs the interval gate.
	/// </summary>
	void OnCollisionStay2D(Collision2D col)
	{
		if (col.gameObject.tag == "PlayerAttack")
		{
			// 通常攻撃はNORMAL_ATTACK_HIT_INTERVAL秒に一回だけ当たる
			if (!damageIntervalFlg)
			{
				damageIntervalFlg = true;
				// The attacking object must carry PlayerAttackAction, which supplies the damage.
				Damege(col.gameObject.GetComponent<PlayerAttackAction>().GetPlayerAttackDamage());

				// In giant mode a hit extends the giant count instead of charging and knocking the
				// player back.
				if (!charaManager.giantFlg)
				{
					charaManager.controltypeBChargecount += 1f;
					charaManager.PlayerKnockBack();
				}
				else
				{
					charaManager.giantExtendCount += 1;
				}

				// Invoke looks the method up by name, so renaming ChangeDamageIntervalFlg would
				// break the cooldown reset silently.
				Invoke("ChangeDamageIntervalFlg", Constant.NORMAL_ATTACK_HIT_INTERVAL);
			}
		}
		else if (col.gameObject.tag == "Player")
		{
			// Body contact knocks the player back on every stay step, because no interval gate
			// applies here.
			charaManager.PlayerKnockBack();
		}
	}

	void ChangeDamageIntervalFlg()
	{
		damageIntervalFlg = false;
	}
}
