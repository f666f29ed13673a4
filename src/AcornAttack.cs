/*
 * Flies a projectile in a straight line at a fixed rotation and ends it on the first player,
 * defence or wall it overlaps, leaving a destroyPref effect where it vanished. The player's Damage
 * also receives direction, so the travel vector doubles as the hit direction.
 */
using UnityEngine;

public class AcornAttack : MonoBehaviour
{
    TreantAttackAction treantAttackAction;

    public GameObject destroyPref;
    public int attackpower;
    public float speed;
    public Vector3 direction;

    public float radian;


    private void Awake()
    {
        treantAttackAction = GameObject.FindGameObjectWithTag("Boss").GetComponent<TreantAttackAction>();
    }

    void Start()
    {
        // Euler takes degrees, so radian is read as a z angle in degrees; for example 90 gives a
        // quarter turn.
        transform.localRotation = Quaternion.Euler(0f, 0f, radian);
    }

    void Update()
    {
        transform.localPosition += direction * speed * Time.deltaTime;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<CharaManager>().Damage(attackpower, direction);
            DestroyAction();
        }
        else if (other.gameObject.tag == "Defence")
        {
            other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);
            DestroyAction();
        }
        else if (other.gameObject.tag == "Wall")
        {
            DestroyAction();
        }
    }

    void DestroyAction()
    {
        Instantiate(destroyPref, transform.localPosition, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
