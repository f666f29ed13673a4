/*
 * A short-lived shockwave that plays its sound and damages Player or Defence colliders it enters.
 * It destroys itself 0.2 seconds after spawning.
 */
using UnityEngine;

public class DragonShockWave : MonoBehaviour {

	public int attackpower;

	void Start () {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.DRAGONSHOCKWAVE, 1.4f);
		// It is removed on a fixed timer and, unlike the claw and breath, never calls back into
		// the boss.
		Invoke ("DestroyObj", 0.2f);
	}

	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			other.gameObject.GetComponent<CharaManager> ().Damage (attackpower,Vector3.zero);
		}else if(other.gameObject.tag == "Defence"){
			other.gameObject.GetComponent<DefenceAction> ().Damage (attackpower);
		}
	}

	private void DestroyObj(){
		Destroy (gameObject);
	}
}
