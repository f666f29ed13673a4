/*
 * Damages the first object tagged Player or Defence that enters its trigger, passing
 * playerdirection along to CharaManager.Damage; damegeFlg then blocks any later hit, and the wave
 * plays its sound on Start.
 */
using UnityEngine;

public class MinoturShockWave : MonoBehaviour
{

	public Vector3 playerdirection;
	public int attackpower;

	bool damegeFlg = false;

	// Use this for initialization
	void Start ()
	{

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.MINOSHOCKWAVE, 1f);
	}//Start





	void DestroyObj()
	{
		Destroy (gameObject);
	}



	void OnTriggerEnter2D(Collider2D other){

		if (damegeFlg == false) {
			if (other.gameObject.tag == "Player") {
				other.gameObject.GetComponent<CharaManager> ().Damage (attackpower, playerdirection);
				damegeFlg = true;
			}//if

			if (other.gameObject.tag == "Defence") {
				other.gameObject.GetComponent<DefenceAction> ().Damage (attackpower);
				damegeFlg = true;
			}//if
		}//if
	}//OnTriggerEnter2D


}//class
