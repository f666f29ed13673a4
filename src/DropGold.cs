/*
 * Adds its gold to the battle's collected total when it first runs, then destroys itself after
 * destroyTime.
 */
using UnityEngine;

/// <summary>
/// 敵が落とすゴールド。出た時にバトルの獲得ゴールドへ足し、少しして消える。
/// </summary>
public class DropGold : MonoBehaviour
{
	public int gold;
	// 消えるまでの時間
	public float destroyTime;

	void Start()
	{
		// goldは生成した側がInstantiateの直後に入れる
		GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>().getGold += gold;
		// The amount is added only once in Start, so the gold counts whether or not anything
		// touches the object.
		Destroy(gameObject, destroyTime);
	}
}
