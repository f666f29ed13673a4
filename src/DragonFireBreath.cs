/*
 * A fire breath hazard that plays its sound and caches the Boss-tagged DragonAttackAction on
 * spawn. It damages overlapping Player or Defence colliders, then reports back to the boss and
 * removes itself.
 */
using UnityEngine;

public class DragonFireBreath : MonoBehaviour {

	private DragonAttackAction dragonAttackAction;
	public int attackpower;

	void Start () {
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.BREATH, 1f);
		dragonAttackAction = GameObject.FindGameObjectWithTag ("Boss").GetComponent<DragonAttackAction> ();
	}
	
	void Update () {
	
	}

	/// <summary>
	/// The stay callback repeats while the overlap lasts, so damage is applied repeatedly rather
	/// than once per contact.
	/// </summary>
	private void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			other.gameObject.GetComponent<CharaManager> ().Damage (attackpower,Vector3.zero);
		}else if(other.gameObject.tag == "Defence"){
			other.gameObject.GetComponent<DefenceAction> ().Damage (attackpower);
		}
	}

	private void DestroyObj(){
		dragonAttackAction.AfterAttackAction ();
		Destroy (gameObject);
	}
}
