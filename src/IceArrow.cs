/*
 * Witch's ice arrow. It damages the player or a shield and vanishes, or vanishes on a wall with no
 * damage.
 */
using UnityEngine;

/// <summary>
/// 魔女の氷の矢。directionへ飛び、プレイヤーかシールドに当たるか壁で消える。
/// </summary>
public class IceArrow : MonoBehaviour
{
	public Vector3 direction;
	public float speed;
	public int attackpower;

	void Update()
	{
		// direction is not normalized here, so its length scales the speed.
		transform.position += direction * speed * Time.deltaTime;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);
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
