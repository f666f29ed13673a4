/*
 * Moves a bouncing energy ball along direction every frame; when enemy_status is EVILEYE, Start
 * aims it once at the player with random spread. Walls reflect it by flipping the axis chosen by
 * the wall's name, and the third wall hit removes it. Touching a player or defence deals
 * attackpower and removes it at once.
 */
using UnityEngine;

public class EnergyBall : MonoBehaviour
{
    private Rigidbody2D rb2d;

    public enum ENEMY_STATUS
    {
        EVILEYE,
        WITCH
    }

    public int attackpower;
    public float speed;

    public Transform chara;
    public Vector3 direction;

    public ENEMY_STATUS enemy_status;

    private int collisionCount;

    private float loc_x;
    private float loc_y;

    private void Start()
    {
        //**コンポーネントを取得**//
        chara = GameObject.FindGameObjectWithTag("Player").transform;
        rb2d = GetComponent<Rigidbody2D>();


        //*魔王ビーム
        switch (enemy_status)
        {
            case ENEMY_STATUS.EVILEYE:
                EnergyBallAction();
                break;
        }
    }

    private void Update()
    {
        // After aiming, direction has unit length, so speed is world units per second.
        transform.position += direction * speed * Time.deltaTime;
    }

    private void EnergyBallAction()
    {
        switch (enemy_status)
        {
            case ENEMY_STATUS.EVILEYE:
                var targetDistance = chara.position - transform.localPosition;


                //**x方向の距離がr指定した数値よりも大きかった場合**//
                if (Mathf.Abs(targetDistance.x) > Mathf.Abs(targetDistance.y))
                {
                    //**キャラがボスの右側の場合**//
                    if (targetDistance.x > 0)
                    {
                        loc_x = Random.Range(0.01f, 1);
                    }
                    //**キャラがボスの左側の場合**//
                    else if (targetDistance.x < 0)
                    {
                        loc_x = Random.Range(-0.01f, -1);
                    }
                    loc_y = Random.Range(-1f, 1f);
                }
                //**それ以外 誤差対応の為、左右上下５%～のズレを増設**//
                else if (Mathf.Abs(targetDistance.x) <= Mathf.Abs(targetDistance.y))
                {
                    //**キャラがボスの上側の場合*//
                    if (targetDistance.y > 0)
                    {
                        loc_y = Random.Range(0.01f, 1);
                    }
                    //**キャラがボスの下側の場合*//
                    else if (targetDistance.y < 0)
                    {
                        loc_y = Random.Range(-0.01f, -1);
                    }
                    //**キャラが下側で左右の位置がほぼ同一場合**//
                    else if (targetDistance.y == 0)
                    {
                        loc_y = Random.Range(-1f, 1f);
                    }

                    loc_x = Random.Range(-1f, 1f);
                }

                // The offset is added before normalizing, so it changes only the heading, never
                // the speed.
                direction = targetDistance + new Vector3(loc_x, loc_y, 0);

                //**正規化**//
                direction = direction.normalized;

                break;
        }
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        //**壁の場合**//
        if (col.gameObject.tag == "Wall")
        {
            collisionCount++;
            // Destroy takes effect at the end of the frame, so the reflection below still runs on
            // the third hit.
            if (collisionCount >= 3)
            {
                Destroy(this.gameObject);
            }

            // Only these four names reflect; a wall with any other name counts a hit but keeps the
            // heading.
            if (col.gameObject.name == "RightWall" || col.gameObject.name == "LeftWall")
            {
                // Assigning a Vector2 sets z to 0.
                direction = new Vector2(-direction.x, direction.y);
            }
            else if (col.gameObject.name == "UpWall" || col.gameObject.name == "DownWall")
            {
                direction = new Vector2(direction.x, -direction.y);
            }
        }
        else if (col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);
            Destroy(this.gameObject);
        }
        else if (col.gameObject.tag == "Defence")
        {
            col.gameObject.GetComponent<DefenceAction>().Damage(attackpower);
            Destroy(this.gameObject);
        }
    }
}
