/*
 * Short-lived fire patch. It removes itself after destroytime seconds, or immediately after it
 * damages a Player or Defence collider.
 */
using UnityEngine;

public class Flame : MonoBehaviour
{
    public int attackpower;
    public float destroytime;

    void Start()
    {
        // destroytime must be set on the prefab, because Start reads it once to schedule removal.
        Invoke("DestroyObj", destroytime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);

            DestroyObj();
        }
        else if (other.gameObject.tag == "Defence")
        {
            other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);

            DestroyObj();
        }
    }

    private void DestroyObj()
    {
        Destroy(this.gameObject);
    }
}
