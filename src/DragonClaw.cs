/*
 * A boss claw strike. It plays its sound on spawn and damages a Player- or Defence-tagged collider
 * it enters. It finishes by calling AfterAttackAction on the boss's DragonAttackAction and then
 * destroying itself.
 */
using UnityEngine;

public class DragonClaw : MonoBehaviour {

	public int attackpower;

	void Start () {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.DRAGONCLAW, 1);
	}

	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			// No knockback is passed, so the player is damaged in place.
			other.gameObject.GetComponent<CharaManager> ().Damage (attackpower,Vector3.zero);
		}else if(other.gameObject.tag == "Defence"){
			other.gameObject.GetComponent<DefenceAction> ().Damage (attackpower);
		}
	}

	private void EndAction(){
		GameObject.FindGameObjectWithTag ("Boss").GetComponent<DragonAttackAction> ().AfterAttackAction ();
		Destroy (gameObject);
	}
}
