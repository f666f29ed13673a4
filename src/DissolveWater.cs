/*
 * Handles both stages of a water attack in one class. With poolFlg false it is a drop gliding
 * toward the player position captured at spawn, and it turns into a pool on arrival or on first
 * touching a player or defence. With poolFlg true it is that pool, which damages the first player
 * or defence entering it and otherwise disappears after lifetime seconds.
 */
using UnityEngine;

public class DissolveWater : MonoBehaviour
{
    public GameObject dissolvepoolPref;
    public int attackpower;

    public float speed;
    public int lifetime;
    public Vector3 playerPos;

    public bool poolFlg;

    void Start()
    {
        if (poolFlg == true)
        {
            SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.DISSOLVEPOOL, 1);
            // Start runs after CallDissolvePool has copied lifetime into this pool, so the copied
            // value is the one timed here; an int lifetime of 3 becomes 3 seconds.
            Invoke("DestroyAction", lifetime);
        }
        else
        {
            SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.DISSOLVEDROP, 1);
        }
    }

    void Update()
    {
        if (poolFlg == false)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, playerPos, speed * Time.deltaTime);

            if (transform.localPosition == playerPos)
            {
                CallDissolvePool();
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(poolFlg == false)
        {            
            if (other.gameObject.tag == "Player")
            {
                other.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);
                CallDissolvePool();
            }
            else if (other.gameObject.tag == "Defence")
            {
                other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);
                CallDissolvePool();
            }
        }
        else
        {
            if (other.gameObject.tag == "Player")
            {
                other.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);
                DestroyAction();
            }
            else if (other.gameObject.tag == "Defence")
            {
                other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);
                DestroyAction();
            }
        }
    }

    private void CallDissolvePool()
    {
        // Position, scale, attackpower and lifetime carry over to the pool; speed and playerPos
        // keep the prefab's values.
        GameObject pool = Instantiate(dissolvepoolPref);
        DissolveWater waterScript = pool.GetComponent<DissolveWater>();

        pool.transform.position = transform.position;
        pool.transform.localScale = transform.localScale;

        waterScript.attackpower = attackpower;
        waterScript.lifetime = lifetime;

        DestroyAction();
    }

    private void DestroyAction()
    {
        Destroy(this.gameObject);
    }
}
