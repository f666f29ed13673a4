/*
 * Player's normal-attack hitbox, removed after destroyTime seconds. GetPlayerAttackDamage reads
 * the player's attack power when a hit happens, not when the hitbox spawns.
 */
using UnityEngine;

/// <summary>
/// プレイヤーの通常攻撃の当たり判定（タグ PlayerAttack）。少しの間だけ残り、敵はここから攻撃力を読む。
/// </summary>
public class PlayerAttackAction : MonoBehaviour
{
	CharaManager charaManager;

	// 当たり判定が残る時間
	public float destroyTime;

	void Awake()
	{
		charaManager = GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>();
	}

	void Start()
	{
		Destroy(gameObject, destroyTime);
	}

	public long GetPlayerAttackDamage()
	{
		return charaManager.attackPower;
	}
}
