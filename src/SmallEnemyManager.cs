/*
 * Small enemy. While the battle is PLAYING, it walks toward the player inside a clamped area and
 * pauses for a second after each hit it survives. Player hitboxes can hurt it at most once per
 * NORMAL_ATTACK_HIT_INTERVAL. Its contact hurts the player or a shield at most once per
 * MOB_ATTACK_INTERVAL; both lockouts are flags cleared by Invoke. At zero hp it disables its
 * collider and lets the Defeat animation call DefeatAction. That reports the kill, grants buffed
 * exp and gold, rolls an item drop and destroys the enemy.
 */
using UnityEngine;

/// <summary>
/// 雑魚敵。プレイヤーに向かって歩き、触れるとMOB_ATTACK_INTERVAL秒に一回ダメージを与える。
/// 倒されるとDefeatアニメーションの後に経験値・ゴールド・アイテムと討伐数をバトルマネージャーへ渡す。
/// </summary>
public class SmallEnemyManager : MonoBehaviour
{
	CharaManager charaManager;
	BattleManager battleManager;
	GameData gamedata;
	Animator animator;

	public Transform chara;
	public Vector3 movement;

	public double hp;
	public int attackpower;
	public float speed;

	/// <summary>
	/// Each hit pushes the enemy 0.1 units back, against the last walking direction kept in
	/// movement.
	/// </summary>
	float knockbackPower = 0.1f;

	public int exp;
	public int gold;
	public int drop;

	public SpriteRenderer sprite;
	public Sprite[] imgMove;
	public float animationFrameRate;
	/// <summary>
	/// Index of the next imgMove sprite; it wraps with modulo, so with 3 sprites it runs 0, 1, 2,
	/// 0.
	/// </summary>
	int animationFrameNo;
	float animationTimer;

	public GameObject damageEffectPref;
	public GameObject damageNumEffectPref;
	// [0]がゴールド、[1]がアイテム
	public GameObject[] dropPref;

	public enum MOB_STATUS
	{
		NORMAL,
		DAMAGE,
		DEFEAT,
	}
	public MOB_STATUS mob_status;

	/// <summary>
	/// Seconds left in the DAMAGE pause; each surviving hit sets it to a full 1 again.
	/// </summary>
	float damegeCount;
	/// <summary>
	/// True while player hits are locked out; ChangeDamageIntervalFlg clears it.
	/// </summary>
	bool damageIntervalFlg;
	/// <summary>
	/// True while contact damage is locked out; ChangeAttackIntervalFlg clears it.
	/// </summary>
	bool attackIntervalFlg;

	void Awake()
	{
		transform.SetParent(GameObject.FindGameObjectWithTag("MobPlace").transform, false);
		mob_status = MOB_STATUS.NORMAL;
		charaManager = GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>();
		chara = GameObject.FindGameObjectWithTag("Player").transform;
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
		animator = GetComponent<Animator>();
		// 倒されるまでは手でスプライトを切り替える
		animator.enabled = false;
	}

	void Start()
	{
		gamedata = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
	}

	void Update()
	{
		// Outside PLAYING the enemy neither moves nor recovers from DAMAGE. DEFEAT does nothing
		// here, because the animator drives it.
		if (battleManager.game_status != BattleManager.GAME_STATUS.PLAYING)
		{
			return;
		}

		if (mob_status == MOB_STATUS.NORMAL)
		{
			// プレイヤーへ歩く
			movement = (chara.position - transform.position).normalized;
			// movement has length 1, so speed is in units per second. movement is also reused for
			// knockback and as the direction the player is pushed.
			transform.position += movement * speed * Time.deltaTime;
			// Clamping runs after the step, so the enemy stays in its area even when the player is
			// outside it.
			Corner();
			ChangeSprite();
		}
		else if (mob_status == MOB_STATUS.DAMAGE)
		{
			// 被弾後しばらくは止まる
			damegeCount -= Time.deltaTime;
			if (damegeCount <= 0f)
			{
				mob_status = MOB_STATUS.NORMAL;
			}
		}
	}

	void ChangeSprite()
	{
		animationTimer += Time.deltaTime;
		if (animationTimer >= animationFrameRate)
		{
			animationTimer = 0;
			sprite.sprite = imgMove[animationFrameNo];
			animationFrameNo = (animationFrameNo + 1) % imgMove.Length;
		}
	}

	// 雑魚の移動範囲に収める
	void Corner()
	{
		// Clamped in MobPlace's local space, since Awake parented the enemy there; index 0 is x
		// and index 1 is y.
		float x = Mathf.Clamp(transform.localPosition.x, Constant.SMALL_ENEMY_MIN_POSITION[0], Constant.SMALL_ENEMY_MAX_POSITION[0]);
		float y = Mathf.Clamp(transform.localPosition.y, Constant.SMALL_ENEMY_MIN_POSITION[1], Constant.SMALL_ENEMY_MAX_POSITION[1]);
		// Assigning a Vector2 sets the local z to 0.
		transform.localPosition = new Vector2(x, y);
	}

	public void Damege(long dmg)
	{
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.ATTACK, 1.0f);

		if (battleManager.enemyDamageEffectFlg == true)
		{
			GameObject DamegeEfectGO = Instantiate(damageEffectPref, transform.localPosition, Quaternion.identity);
			DamegeEfectGO.GetComponent<AttackEffect>().RandomActivateEffect(transform.localPosition);
		}

		IncomingDamage(dmg);
	}

	// 必殺技は音とヒットエフェクトなし
	public void SpecialAttackDamege(long dmg)
	{
		IncomingDamage(dmg);
	}

	void IncomingDamage(long dmg)
	{
		if (battleManager.enemyDamageDisplayFlg == true)
		{
			// The damage number appears 0.15 units above the enemy and is marked as enemy damage.
			GameObject DamageNumGO = Instantiate(damageNumEffectPref, transform.localPosition + new Vector3(0f, 0.15f, 0f), Quaternion.identity);
			DamageNumGO.GetComponent<Damege>().damage_status = global::Damege.DAMAGE_STATUS.ENEMY;
			DamageNumGO.GetComponent<Damege>().SetDmg(dmg);
		}

		hp -= dmg;
		// Every hit, special attacks included, adds to the saved damage and the combo.
		battleManager.SaveDamage(dmg);
		battleManager.ComboCount();

		// プレイヤーから離れる方向へノックバック
		transform.Translate(movement.x * -knockbackPower, movement.y * -knockbackPower, 0f);

		// Overkill also defeats: hp 30 minus dmg 50 gives -20.
		if (hp <= 0)
		{
			ChangeDefeatAnimation();
		}
		else
		{
			mob_status = MOB_STATUS.DAMAGE;
			// Stops walking for 1 second; a second hit during the pause restarts the full second.
			damegeCount = 1f;
		}
	}

	void ChangeDefeatAnimation()
	{
		mob_status = MOB_STATUS.DEFEAT;
		// With the collider off, the dying enemy takes no more hits and deals no contact damage
		// during the Defeat animation.
		GetComponent<BoxCollider2D>().enabled = false;
		sprite.color = new Color(0.5f, 0.5f, 0.5f, 1);
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.VANISH, 1.0f);
		// The animator was off so the hand-swapped sprites showed. Enabling it lets the Defeat
		// clip play and later call DefeatAction.
		animator.enabled = true;
		animator.SetTrigger("Defeat");
	}

	// Defeatアニメーションのイベントで呼ばれる
	void DefeatAction()
	{
		battleManager.DecreaseTargetNumber(1);
		// Example: exp 10 with COLLECTION_BUFF_EXP × collectionExp = 0.25 gives 10 + floor(2.5) =
		// 12.
		battleManager.GetExpAction(exp + Mathf.FloorToInt(exp * (Constant.COLLECTION_BUFF_EXP * gamedata.collectionExp)));

		GameObject goldGO = Instantiate(dropPref[0], transform.localPosition, Quaternion.Euler(-90f, 0f, 0f));
		goldGO.GetComponent<DropGold>().gold = gold + Mathf.FloorToInt(gold * (Constant.COLLECTION_BUFF_GOLD * gamedata.collectionGold));

		battleManager.KillMobCount();

		// dropは100000分の確率
		int itemRandom = Random.Range(0, 100000);
		// Random.Range with ints gives 0 to 99999. With drop 500 and no buff the chance is
		// 500/100000 = 0.5%; the buff multiplies drop by 1 + COLLECTION_BUFF_ITEM ×
		// collectionItem.
		if (itemRandom < drop + drop * (Constant.COLLECTION_BUFF_ITEM * gamedata.collectionItem))
		{
			Instantiate(dropPref[1], transform.localPosition, Quaternion.identity);
			battleManager.getItem += 1;
		}

		Destroy(gameObject);
	}

	void OnCollisionStay2D(Collision2D col)
	{
		// Player hitboxes are handled whatever the game status; contact damage below only while
		// PLAYING.
		if (col.gameObject.tag == "PlayerAttack")
		{
			// 通常攻撃はNORMAL_ATTACK_HIT_INTERVAL秒に一回だけ当たる
			if (!damageIntervalFlg)
			{
				// The flag is set before dealing damage, so further contact frames are ignored
				// until the Invoke clears it.
				damageIntervalFlg = true;
				Damege(col.gameObject.GetComponent<PlayerAttackAction>().GetPlayerAttackDamage());

				// 当てるたびに必殺技のチャージ（巨大化中は延長）
				if (!charaManager.giantFlg)
				{
					// Each landed hit adds 1 to the special charge and pushes the player back.
					charaManager.controltypeBChargecount += 1f;
					charaManager.PlayerKnockBack();
				}
				else
				{
					// While giant, a hit lengthens the giant time instead of charging.
					charaManager.giantExtendCount += 1;
				}

				Invoke("ChangeDamageIntervalFlg", Constant.NORMAL_ATTACK_HIT_INTERVAL);
			}
		}
		else if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING && !attackIntervalFlg)
		{
			// 体当たりはMOB_ATTACK_INTERVAL秒に一回
			if (col.gameObject.tag == "Player")
			{
				attackIntervalFlg = true;
				// movement, pointing from enemy to player, is the direction the player is pushed.
				charaManager.Damage(attackpower, movement);
				Invoke("ChangeAttackIntervalFlg", Constant.MOB_ATTACK_INTERVAL);
			}
			else if (col.gameObject.tag == "Defence")
			{
				attackIntervalFlg = true;
				col.gameObject.GetComponent<DefenceAction>().Damage(attackpower);
				Invoke("ChangeAttackIntervalFlg", Constant.MOB_ATTACK_INTERVAL);
			}
		}
	}

	void ChangeDamageIntervalFlg()
	{
		damageIntervalFlg = false;
	}

	void ChangeAttackIntervalFlg()
	{
		attackIntervalFlg = false;
	}
}
