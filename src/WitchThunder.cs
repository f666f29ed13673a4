/*
 * Thunder bolt hit area. It plays the thunder sound on start and damages Player or Defence
 * colliders entering its trigger.
 */
using UnityEngine;

public class WitchThunder : MonoBehaviour
{
    public int attackpower;

    void Start()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.THUNDER, 1f);

        // The bolt lives one second. A target standing inside is hit once on entry, not on every
        // frame it stays.
        Invoke("DestroyObj", 1f);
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
}
