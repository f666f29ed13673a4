/*
 * Keeps the player's shield on the player every frame. Damage passes hits to
 * CharaManager.SpDamage, and once sp is at or below 0 it sets shieldbreakflg and destroys the
 * shield.
 */
using UnityEngine;

/// <summary>
/// プレイヤーのシールド（タグ Defence）。プレイヤーに付いて動き、受けた攻撃はSPで受ける。
/// SPが尽きるとシールドは壊れて消える。
/// </summary>
public class DefenceAction : MonoBehaviour
{
	CharaManager charaManager;
	Transform chara;

	void Awake()
	{
		chara = GameObject.FindGameObjectWithTag("Player").transform;
		charaManager = chara.GetComponent<CharaManager>();
		// Snapping here means the shield never shows at its spawn position for a frame.
		transform.position = chara.position;
	}

	void Update()
	{
		transform.position = chara.position;
	}

	public void Damage(int dmg)
	{
		// The shield has no health of its own. It drains the player's sp directly.
		charaManager.SpDamage(dmg);

		// シールドブレイク。SPが戻るとCharaManagerがフラグを下ろす
		if (charaManager.sp <= 0)
		{
			charaManager.shieldbreakflg = true;
			Destroy(gameObject);
		}
	}
}
