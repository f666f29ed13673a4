/*
 * Tornado that spirals outward from center for 30 seconds, damaging Player or Defence colliders
 * that enter its trigger. WitchAttackAction must set center before the first Update, because each
 * frame recomputes the position from it.
 */
using UnityEngine;

public class WitchTornado : MonoBehaviour
{
    public int attackpower;

    //トルネードの初期配置位置
    public Vector3 center;
    public Vector3 startPoint;

    //移動スピード
    private float _movementSpeed = 1.5f;
    private float _movementSpeedCount = 0f;

    //拡張スピード
    private float _spreadSpeed = 0.1f;
    private float _spreadSpeedCount = 0f;

    void Start()
    {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.WITCHTORNADE);

        Invoke("DestroyObj", 30);
    }

    void Update()
    {
        // The position is rebuilt from center each frame rather than moved incrementally, so the
        // path stays a clean spiral.
        Vector3 pos = center;

        _movementSpeedCount += Time.deltaTime * _movementSpeed;
        _spreadSpeedCount += Time.deltaTime * _spreadSpeed;

        // The angle grows 1.5 rad/s and the radius 0.1 per second, starting at zero. Offsets are
        // (sin, cos) × radius, so motion begins upward and turns clockwise. After 10 s the radius
        // is 1.0, and it reaches 3.0 at the 30 s removal.
        pos.y += Mathf.Cos(_movementSpeedCount) * _spreadSpeedCount;
        pos.x += Mathf.Sin(_movementSpeedCount) * _spreadSpeedCount;

        transform.position = pos;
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
