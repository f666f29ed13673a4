/*
 * Puts the effect at the hit point, turns on one entry of effects at random, and destroys the
 * whole object after destroyTime seconds.
 */
using UnityEngine;

/// <summary>
/// 敵に攻撃が当たった時の火花。何種類かの中から一つを出して消える。
/// </summary>
public class AttackEffect : MonoBehaviour
{
	public GameObject[] effects;
	// 消えるまでの時間
	public float destroyTime;

	public void RandomActivateEffect(Vector2 pos)
	{
		transform.position = pos;
		effects[Random.Range(0, effects.Length)].SetActive(true);
		Destroy(gameObject, destroyTime);
	}
}
