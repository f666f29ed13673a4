/*
 * Moves an arrow along a fixed direction every frame. On trigger contact with the player or a
 * shield it deals attackpower and destroys itself; a wall only destroys it.
 */
using UnityEngine;

/// <summary>
/// スケルトンアーチャーの矢。playerdirectionへ飛び、プレイヤーかシールドに当たるか壁で消える。
/// </summary>
public class Arrow : MonoBehaviour
{
	public Vector3 playerdirection;
	public float speed;
	public int attackpower;

	void Update()
	{
		// Scaling by deltaTime makes the speed units per second along playerdirection.
		transform.position += playerdirection * speed * Time.deltaTime;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.gameObject.GetComponent<CharaManager>().Damage(attackpower, playerdirection);
			Destroy(gameObject);
		}
		else if (other.gameObject.tag == "Defence")
		{
			other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);
			Destroy(gameObject);
		}
		else if (other.gameObject.tag == "Wall")
		{
			Destroy(gameObject);
		}
	}
}
