/*
 * Drives one Evileye beam in a mode chosen every frame from the boss's current attack_type_status.
 * The homing mode grows BeamRelay and slides BeamEnd out, then turns toward the player and ends
 * after two seconds. The cleave mode appears at full length and sweeps 10 degrees per frame. Both
 * end through DestroyObj, which tells the boss its attack is over, and while a player or defence
 * stays in the beam it takes attackpower on each physics step.
 */
using UnityEngine;

public class Beam : MonoBehaviour
{
    //**ステータス系統**//
    private EvileyeAttackAction evilAttack;
    private Transform chara;
    public int attackpower;
    private float movespeed;

    public float homingspeed;
    public float cleavespeed;

    public Transform beamRelay;
    public Transform beamEnd;
    private Vector3 endpoint;
    public Vector3 cleaveEndpoint;
    private Vector3 homingEndpoint;

    public float radius;

    public Vector3 targetDistance;
    public Vector3 targetDirection;

    public float count;
    public int radiuscount;

    private void Awake()
    {
        //**コンポーネントを取得**//
        evilAttack = GameObject.FindGameObjectWithTag("Boss").GetComponent<EvileyeAttackAction>();
        //**プレイヤー位置情報を取得**//
        chara = GameObject.FindGameObjectWithTag("Player").transform;

        // These are scene-wide tag lookups, so whichever object carries each tag is the one this
        // beam scales and moves.
        beamRelay = GameObject.FindGameObjectWithTag("BeamRelay").transform;
        beamEnd = GameObject.FindGameObjectWithTag("BeamEnd").transform;



        // Awake runs inside Instantiate, before the boss writes radius and attackpower, so only
        // the scale, speed and homing endpoint are chosen here.
        if(evilAttack.attack_type_status == EvileyeAttackAction.ATTACK_TYPE_STATUS.HOMINGBEAM)
        {
            this.transform.localScale = new Vector3(1.5f,1.5f, 0);
            movespeed = 8;
            homingEndpoint = new Vector3(0, -1.7f, 0);
        }
        else if(evilAttack.attack_type_status == EvileyeAttackAction.ATTACK_TYPE_STATUS.CLEAVEBEAM)
        {
            this.transform.localScale = new Vector3(0.5f, 0.5f, 0);
            movespeed = 24;
        }
    }

    void Start()
    {
        if (evilAttack.attack_type_status == EvileyeAttackAction.ATTACK_TYPE_STATUS.HOMINGBEAM)
        {
            //**自身の回転を指定**//
            transform.eulerAngles = new Vector3(0, 0, radius);

            Invoke("DestroyObj", 2.0f);
        }
        else if(evilAttack.attack_type_status == EvileyeAttackAction.ATTACK_TYPE_STATUS.CLEAVEBEAM)
        {
            //**自身の回転を指定**//
            transform.eulerAngles = new Vector3(0, 0, radius);
        }
    }


    void Update()
    {
        //***** ビーム回転攻撃 *****//
        if (evilAttack.attack_type_status == EvileyeAttackAction.ATTACK_TYPE_STATUS.HOMINGBEAM)
        {
            //**ビームの挙動**//
            BeamMoveAction();

            // MoveTowards lands exactly on its target, so this exact comparison turns true once
            // the end is fully extended, and steering starts only then.
            if(beamEnd.localPosition == homingEndpoint)
            {
                Radius();

                float angle = Mathf.MoveTowardsAngle(transform.eulerAngles.z, radius, homingspeed * Time.deltaTime);
                transform.eulerAngles = new Vector3(0, 0, angle);
            }                    
        }
        //***** ビーム切断攻撃 *****//
        else if (evilAttack.attack_type_status == EvileyeAttackAction.ATTACK_TYPE_STATUS.CLEAVEBEAM) 
        {
            //**ビームの挙動**//
            BeamMoveAction();

            count += Time.deltaTime;

            //**回転させる処理**//
            if (count >= 0.001f && radiuscount <= 7)
            {
                transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + 10);
                radiuscount++;
                count = 0;
            }
            else //**回転がなくなったらオブジェクトを破壊**//
            {
                DestroyObj();
            }
        }
    }
    //**** ビームポインタ方向の座標を求める ****//
    private void Radius()
    {
        Vector3 p = transform.localPosition;
        endpoint = chara.position;
        // Player straight right gives 0 + 90 = 90, straight above 90 + 90 = 180, straight below
        // -90 + 360 + 90 = 360. The +90 turns the local -y axis, where the beam end sits, toward
        // the player.
        float radian = Mathf.Atan2(endpoint.y - p.y, endpoint.x - p.x);
        radius = radian * 180.0f / Mathf.PI;

        if (radius < 0)
        {
            radius = radius + 360;
        }
        radius = radius + 90;
    }

    private void BeamMoveAction()
    {
        if (evilAttack.attack_type_status == EvileyeAttackAction.ATTACK_TYPE_STATUS.HOMINGBEAM)
        {
            //**Beamの伸び縮み可能**//
            if (beamRelay.localScale.y < Mathf.Abs(homingEndpoint.y) * 2.64f)
            {
                beamRelay.localScale = new Vector3(beamRelay.localScale.x, beamRelay.localScale.y + 3.3f * movespeed * Time.deltaTime, 0);
            }
            else
            {
                beamRelay.localScale = new Vector3(beamRelay.localScale.x, Mathf.Abs(homingEndpoint.y) * 2.65f, 0);
            }

            beamEnd.localPosition = Vector2.MoveTowards(beamEnd.localPosition, homingEndpoint, movespeed * Time.deltaTime);
        }
        else if (evilAttack.attack_type_status == EvileyeAttackAction.ATTACK_TYPE_STATUS.CLEAVEBEAM)
        {
            //**最初からビームが倍率で出力**//
            beamRelay.localScale = new Vector3(beamRelay.localScale.x, 6.4f, 0f);
            beamEnd.localPosition = new Vector3(beamEnd.localPosition.x, -2.3f, 0);
        }

    }

    private void DestroyObj()
    {
        evilAttack.AfterAttackAction();
        Destroy(this.gameObject);
    }

    void OnTriggerStay2D(Collider2D other)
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
}
