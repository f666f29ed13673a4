using UnityEngine;

public class ShadowKnightShockWave : MonoBehaviour
{
	private BattleManager battleManager;

	public int attackpower;
	public Vector3 playerdirection;
	public float speed;

	// Use this for initialization
	void Start ()
	{

		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();

		// The wave always disappears 0.4 s after spawning, even while the game is not playing.
		Invoke ("DestroyObj", 0.4f);

	}//Start
	

	// Update is called once per frame
	void Update ()
	{

		//ゲーム中
		if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING)
		{

		//ポジションする
		transform.position = transform.position + (playerdirection * speed) * Time.deltaTime;
		}
	}//Update


	void DestroyObj()
	{
		Destroy (gameObject);
	}


	//////////
	//攻撃
	void OnTriggerEnter2D(Collider2D other){
		// There is no single-hit flag here. Each new contact deals damage again, and one wave can
		// hit both the player and a defence.
		if (other.gameObject.tag == "Player") {
			// Passing zero as the direction means the hit has no direction applied.
			other.gameObject.GetComponent<CharaManager> ().Damage (attackpower, Vector3.zero);
		}//if

		if (other.gameObject.tag == "Defence") {
			other.gameObject.GetComponent<DefenceAction> ().Damage (attackpower);
		}//if
	}//OnTriggerEnter2D


}//class
