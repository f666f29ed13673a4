/*
 * Boss projectile with two modes chosen by largeFBFlg. A small fireball flies straight along
 * direction and is removed 0.2 s after touching a Wall. A large one homes in on the fixed point
 * playerPos. It bursts into an Explosion prefab on arrival or on hitting a Player or Defence
 * target, and the Explosion inherits this fireball's attackpower. explosionFlg is shared by Update
 * and the trigger handler so that only one burst is spawned.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    public int attackpower;
    //速度
    public float speed;
    //ファイアーボールの進行方向ベクトル
    public Vector3 playerPos;
    public GameObject largeFBPref;
    public Vector3 direction;
    public float radian;

    public bool largeFBFlg;
    private bool explosionFlg;

    void Start()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.FIREBALL);

        // Quaternion.Euler takes degrees, so the value in radian is applied as an angle in degrees
        // around Z.
        transform.localRotation = Quaternion.Euler(0f, 0f, radian);
    }
    void Update()
    {
        if (!largeFBFlg)
        {
            // direction is not normalized here, so its length multiplies the speed.
            transform.localPosition += direction * speed * Time.deltaTime;
        }
        else if(largeFBFlg)
        {
            // MoveTowards never overshoots, so the last step lands exactly on playerPos, which
            // lets the equality test below detect arrival.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, playerPos, speed * Time.deltaTime);

            if(transform.localPosition == playerPos && !explosionFlg)
            {
                CallExplosionAction();

            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The travel direction goes to the player's Damage call, where explosion-type sources
            // pass Vector3.zero instead.
            other.gameObject.GetComponent<CharaManager>().Damage(attackpower, direction);

            if (largeFBFlg)
            {
                CallExplosionAction();
            }
        }
        else if (other.gameObject.tag == "Defence")
        {
            other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);

            if (largeFBFlg)
            {
                CallExplosionAction();
            }
        }
        else if (other.gameObject.tag == "Wall" && !largeFBFlg)
        {
            // Only the small fireball reacts to walls. The large one passes through them on its
            // way to playerPos.
            Invoke("DestroyAction", 0.2f);
        }
    }

    private void CallExplosionAction()
    {
        // A hit and the arrival in one frame, or two hits in one step, still make one explosion.
        if (explosionFlg)
        {
            return;
        }
        // The flag is raised before spawning, so any later call in the same frame returns early.
        explosionFlg = true;

        GameObject explosion = Instantiate(largeFBPref, transform.localPosition, Quaternion.identity);
        Explosion expl = explosion.GetComponent<Explosion>();
        // The explosion takes the fireball's full power, and Explosion derives its flames' 40%
        // from this value.
        expl.attackpower = attackpower;

        DestroyAction();
    }

    private void DestroyAction()
    {
        Destroy(this.gameObject);
    }
}
