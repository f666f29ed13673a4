/*
 * Special attack field. Each enemy that enters takes damage fixed at spawn. Small and middle
 * enemies inside are pulled toward its centre, and the field destroys itself after destroyTime
 * seconds.
 */
using UnityEngine;

/// <summary>
/// 必殺技B（spAtkpref[1]）。入った敵に必殺技ダメージを与え、雑魚と中敵を中心へ吸い寄せる。
/// </summary>
public class GravityAction : MonoBehaviour
{
	// 吸い寄せる速さ（毎秒）
	public float suctionPower;
	// 消えるまでの時間
	public float destroyTime;

	long damage;

	void Awake()
	{
		damage = SpecialAttackAction.SpecialAttackDamage(Constant.SA2_ATTACK_POWER);
	}

	void Start()
	{
		Destroy(gameObject, destroyTime);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		SpecialAttackAction.HitEnemy(other.gameObject, damage);
	}

	void OnTriggerStay2D(Collider2D other)
	{
		// ボスは吸い寄せない
		if (other.GetComponent<SmallEnemyManager>() || other.GetComponent<MiddleEnemyManager>())
		{
			// MoveTowards never passes the centre. At suctionPower 2 and 0.05 s per frame, an
			// enemy moves at most 0.1 units that frame.
			other.transform.position = Vector3.MoveTowards(other.transform.position, transform.position, suctionPower * Time.deltaTime);
		}
	}
}
