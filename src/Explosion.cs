/*
 * Explosion hit area. It plays the explosion sound once when it starts, then deals its attackpower
 * to every Player or Defence collider that enters its trigger.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public GameObject flamePref;
    public int attackpower;

    void Start()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.EXPLOSION);

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);

        }
        else if(other.gameObject.tag == "Defence")
        {
            other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);

        }
    }

    private void CallFlameAction()
    {
        GameObject flame = Instantiate(flamePref, transform.localPosition, Quaternion.identity);
        Flame flames = flame.GetComponent<Flame>();
        // The flame gets 40% of this explosion's power, rounded down. For example, attackpower 25
        // gives 25 × 0.4 = 10.
        flames.attackpower = Mathf.FloorToInt(attackpower * 0.4f);
    }

    private void DestroyObj()
    {
        Destroy(this.gameObject);
    }
}
