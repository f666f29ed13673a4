/*
 * A falling stone. After 0.5 s, iTween moves the DragonStone child to this object's y over 0.5 s.
 * At 0.55 s after the move starts, it plays the impact sound, enables the stone's collider and
 * Animator, and removes the DragonStoneShadow child. At 0.75 s after the move starts, the whole
 * object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Stonefall : MonoBehaviour {

	public int attackpower;

	void Start () {
		Invoke ("StonefallAction", 0.5f);
	}

	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			other.gameObject.GetComponent<CharaManager> ().Damage (attackpower,Vector3.zero);
		}else if(other.gameObject.tag == "Defence"){
			other.gameObject.GetComponent<DefenceAction> ().Damage (attackpower);
		}
	}

	private void StonefallAction(){
		Hashtable hash = new Hashtable();
		// The target y is the parent's own world y, so the child ends level with where this object
		// was spawned.
		hash.Add("y", transform.position.y);
		hash.Add("time", 0.5f);
		hash.Add("easetype", iTween.EaseType.linear);
		// FindChild looks children up by exact name, so these child names must stay as written.
		iTween.MoveTo(gameObject.transform.FindChild ("DragonStone").gameObject, hash);
		// The 0.55 s callback runs just after the 0.5 s move ends, so it acts on the settled
		// stone.
		Invoke ("OnCompleteAction", 0.55f);
		Invoke ("DestroyObj", 0.75f);
	}

	private void ChangeColliderAction(){
		gameObject.transform.FindChild ("DragonStone").GetComponent<PolygonCollider2D> ().enabled = true;
	}

	private void OnCompleteAction(){
		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.STONEFALL, 0.6f);
		gameObject.transform.FindChild ("DragonStone").GetComponent<PolygonCollider2D> ().enabled = true;
		gameObject.transform.FindChild ("DragonStone").GetComponent<Animator> ().enabled = true;
		Destroy (gameObject.transform.FindChild ("DragonStoneShadow").gameObject);
	}

	private void DestroyShadow(){
		Destroy (gameObject.transform.FindChild ("DragonStoneShadow").gameObject);
	}

	private void DestroyObj(){
		Destroy (gameObject);
	}
}
