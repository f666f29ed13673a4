/*
 * Area and beam special attacks. Awake picks the multiplier from the player's special attack
 * status at spawn, and each enemy that enters takes that damage through HitEnemy. The object is
 * removed after sa3Destroytime seconds. The static helpers are shared with GravityAction.
 */
using UnityEngine;

/// <summary>
/// 必殺技の範囲攻撃（spAtkpref[0]）とビーム（spAtkpref[2]）。触れた敵に一度ずつ必殺技ダメージを与え、
/// sa3Destroytime秒で消える。
/// </summary>
public class SpecialAttackAction : MonoBehaviour
{
	// ビームはアミュレットのオプション2、範囲攻撃はプレハブの値
	public float sa3Destroytime;

	long damage;

	void Awake()
	{
		// ビームはSA3、範囲攻撃はSA1の倍率
		if (GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>().spa_status == CharaManager.SPECIALATTACK_STATUS.BEAM)
		{
			// BEAM uses the SA3 multiplier; any other status uses SA1.
			damage = SpecialAttackDamage(Constant.SA3_ATTACK_POWER);
		}
		else
		{
			damage = SpecialAttackDamage(Constant.SA1_ATTACK_POWER);
		}
	}

	void Start()
	{
		Destroy(gameObject, sa3Destroytime);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		HitEnemy(other.gameObject, damage);
	}

	/// <summary>
	/// 攻撃力×必殺技の倍率。コレクション（必殺技威力）1つごとにCOLLECTION_BUFF_SA分上がる。
	/// </summary>
	public static long SpecialAttackDamage(float power)
	{
		CharaManager charaManager = GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>();
		GameData gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();

		// Example: attackPower 100, power 3 and COLLECTION_BUFF_SA × collectionSaAtk = 0.1 give
		// 100 × (3 + 0.3) = 330. The long cast drops any fraction.
		return (long)(charaManager.attackPower * (power + power * Constant.COLLECTION_BUFF_SA * gameData.collectionSaAtk));
	}

	// 雑魚・中敵・ボスに必殺技のダメージを与える
	public static void HitEnemy(GameObject enemy, long dmg)
	{
		// Checks small, then middle, then boss; a collider with none of these is ignored.
		if (enemy.GetComponent<SmallEnemyManager>())
		{
			enemy.GetComponent<SmallEnemyManager>().SpecialAttackDamege(dmg);
		}
		else if (enemy.GetComponent<MiddleEnemyManager>())
		{
			enemy.GetComponent<MiddleEnemyManager>().SpecialAttackDamege(dmg);
		}
		else if (enemy.GetComponent<BossManager>())
		{
			enemy.GetComponent<BossManager>().SpecialAttackDamege(dmg);
		}
	}
}
