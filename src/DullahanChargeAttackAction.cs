/*
 * A charge hitbox that follows the boss every frame and keeps a unit vector from itself to the
 * player. Once startattack is set, it damages overlapping Player or Defence colliders for as long
 * as they overlap, pushing the player along that vector doubled.
 */
using UnityEngine;

public class DullahanChargeAttackAction : MonoBehaviour {

	private DullahanAttackAction DAA;
	private Transform bossTransform;
	private Transform playerTransform;
	public int attackpower;
	public bool startattack;
	private Vector3 direction;

	void Start () {
		DAA = GameObject.FindGameObjectWithTag ("Boss").GetComponent<DullahanAttackAction> ();
		bossTransform = GameObject.FindGameObjectWithTag ("Boss").transform;
		playerTransform = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	void Update () {
		transform.position = bossTransform.position;
		MakeDirection ();
	}

	private void MakeDirection(){
		direction = playerTransform.position - transform.position;
		direction = direction.normalized;
	}
	/// <summary>
	/// Nothing happens until ChargeAction sets startattack, which lets the hitbox exist before the
	/// charge begins.
	/// </summary>
	private void OnTriggerStay2D(Collider2D other){
		if(startattack){
			if(other.gameObject.tag == "Player"){
				// 方向を変える
				other.gameObject.GetComponent<CharaManager> ().Damage (attackpower, direction * 2);
			}else if(other.gameObject.tag == "Defence"){
				other.gameObject.GetComponent<DefenceAction> ().Damage (attackpower);
			}
		}
	}
	public void DestroyObj(){
		Destroy (gameObject);
	}
}
