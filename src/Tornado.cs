using UnityEngine;

public class Tornado : MonoBehaviour
{
	private BattleManager battleManager;

	public Vector3 playerdirection;
	public float speed;

	public int attackpower;

	float count = 0;
	float startDelay = 0.5f;
	bool damegeFlg = false;

	// Use this for initialization
	void Start ()
	{

		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();
		// The collider stays off for the first startDelay seconds (0.5), so a newly spawned
		// tornado cannot hit anything.
		GetComponent<PolygonCollider2D> ().enabled = false;

		SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.TORNADE, 1f);

		Invoke ("StartCollision", startDelay);
	}//Start
	

	// Update is called once per frame
	void Update ()
	{
		//ゲーム中
		if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING)
		{

		// The tornado also stands still for about the same 0.5 s before it starts moving. That
		// count only advances while the game is playing.
		if (count <= startDelay) {
			count += Time.deltaTime;
		} else {

			AttackAction ();
		}
		}
	}


	/////////////
	//攻撃の動き
	void AttackAction()
	{
		transform.position = transform.position + (playerdirection * speed) * Time.deltaTime;
	}


	//////////////
	//コリジョンスタート
	void StartCollision()
	{
		GetComponent<PolygonCollider2D> ().enabled = true;
	}



	/////////////
	//ダメージ判定
	void OnTriggerStay2D(Collider2D other){

		// Only one hit lands per tornado, on either the player or a defence, whichever it touches
		// first.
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

		// A wall does not stop the tornado at once. It keeps moving for 0.5 s and is then
		// destroyed.
		if(other.gameObject.tag == "Wall"){
			Invoke ("DestroyObj",0.5f);
		}//if
	}//OnTriggerStay2D

	void DestroyObj()
	{
		Destroy (gameObject);
	}



}//class
