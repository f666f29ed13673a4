/*
 * Fire circle hit area placed at the player's position. It damages Player or Defence colliders
 * entering its trigger and exposes FireCircleSE, which plays the explosion sound when called. It
 * schedules no removal timer of its own.
 */
using UnityEngine;

public class WitchFireCircle : MonoBehaviour
{
    public int attackpower;

    void Start()
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);

        }
        else if (other.gameObject.tag == "Defence")
        {
            other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);

        }
    }

    private void DestroyObj()
    {
        Destroy(this.gameObject);
    }

    public void FireCircleSE()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.EXPLOSION);
    }

}
