/*
 * Brief melee hit area. It plays the scratch sound, damages any Player or Defence collider
 * entering its trigger, and destroys itself 0.2 seconds after starting.
 */
using UnityEngine;

public class Scratch : MonoBehaviour
{
    public int attackpower;

    void Start()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.WYVERNSCRATCH);

        // A hit does not end it, so several targets can be struck within the window.
        Invoke("DestroyObj", 0.2f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);

        }else if(other.gameObject.tag == "Defence")
        {
            other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);

        }
    }

    private void DestroyObj()
    {
        Destroy(this.gameObject);
    }
}
