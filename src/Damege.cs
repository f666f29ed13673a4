/*
 * Shows a floating damage number. The spawner sets damage_status and then calls SetDmg, which
 * writes the text, picks the color and schedules the destroy. Update lifts the number by riseSpeed
 * units per second until then.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ダメージの数字。受けた側で色を変え、少し浮かんで消える。
/// </summary>
public class Damege : MonoBehaviour
{
	public enum DAMAGE_STATUS
	{
		PLAYER,
		SHIELD,
		ENEMY,
	}
	public DAMAGE_STATUS damage_status;

	public Text txtDamage;
	// 消えるまでの時間と浮かぶ速さ
	public float destroyTime;
	public float riseSpeed;

	void Update()
	{
		// Frame-rate independent rise. Example: a riseSpeed of 0.5 lifts the number 0.5 units per
		// second.
		transform.position += new Vector3(0, riseSpeed * Time.deltaTime, 0);
	}

	public void SetDmg(long dmg)
	{
		txtDamage.text = dmg.ToString();

		switch (damage_status)
		{
			case DAMAGE_STATUS.PLAYER:
				txtDamage.color = Color.red;
				break;
			case DAMAGE_STATUS.SHIELD:
				txtDamage.color = new Color(0.3f, 0.7f, 1f, 1f);
				break;
			case DAMAGE_STATUS.ENEMY:
				txtDamage.color = Color.white;
				break;
		}

		// Destruction is scheduled only here, so the number goes away only after SetDmg has been
		// called.
		Destroy(gameObject, destroyTime);
	}
}
