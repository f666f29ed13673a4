/*
 * A blade or shockwave spawned by DullahanAttackAction, which sets attackpower and direction right
 * after Instantiate, before this Start runs. Its behaviour follows the boss's live
 * attack_type_status. Shockwaves travel along direction and vanish 0.2 s after touching a Wall,
 * while sword burst blades play a sound and vanish after 1.5 s.
 */
using UnityEngine;

public class DullahanSwordplay : MonoBehaviour {

	private DullahanAttackAction DAA;

	// アタックパワー
	public int attackpower;
	// 進む速度
	public float speed;
	// attack directionを格納
	public Vector3 direction;

	void Start () {
		DAA = GameObject.FindGameObjectWithTag ("Boss").GetComponent<DullahanAttackAction> ();
		if (DAA.attack_type_status == DullahanAttackAction.ATTACK_TYPE_STATUS.SWORDBURST) {
			SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SWORDBURST, 0.4f);
			Invoke ("DestroyAction", 1.5f);
		}
	}

	void Update () {
		// Speed comes from this object's own field, since the spawner supplies only direction; the
		// status is re-read every frame.
		if(DAA.attack_type_status == DullahanAttackAction.ATTACK_TYPE_STATUS.SHOCKWAVE || DAA.attack_type_status == DullahanAttackAction.ATTACK_TYPE_STATUS.CHARGE_AND_SHOCKWAVE){
			transform.localPosition += direction * speed * Time.deltaTime;
		}
	}

	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			// Knockback uses the travel direction.
			other.gameObject.GetComponent<CharaManager> ().Damage (attackpower,direction);
		}else if(other.gameObject.tag == "Defence"){
			other.gameObject.GetComponent<DefenceAction> ().Damage (attackpower);
		}else if(other.gameObject.tag == "Wall"){
			if (DAA.attack_type_status == DullahanAttackAction.ATTACK_TYPE_STATUS.SHOCKWAVE || DAA.attack_type_status == DullahanAttackAction.ATTACK_TYPE_STATUS.CHARGE_AND_SHOCKWAVE) {
				Invoke ("DestroyAction", 0.2f);
			}
		}
	}
		
	private void DestroyAction(){
		Destroy (gameObject);
	}
}
