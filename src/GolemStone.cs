/*
 * Flies a thrown stone along a curved three-point path to the player position given at spawn, then
 * starts its explosion animation and sound. The collider is switched on shortly before landing,
 * and the stone damages at most one target before it is destroyed from the animation.
 */
using UnityEngine;
using System.Collections;

public class GolemStone : MonoBehaviour {

    //ゴーレム攻撃力
    public int attackpower;

    //石の移動パス
    public Vector3[] movepath = new Vector3[3];

    //プレイヤー位置取得
    public Vector3 playerpos;

    //ダメージ判定
    private bool damegeFlg;

    

	// Use this for initialization
	void Start () {
        StoneAction();
        // The collider turns on at 0.65 seconds, just before the 0.7 second flight ends, so the
        // stone cannot hit anything along the way.
        Invoke("StartCollision", 0.65f);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //石動き
    private void StoneAction() {
        movepath[0] = this.transform.position;
        // The midpoint is raised by 0.5 to make an arc: from (0, 0.4) to a player at (2, 0.4), it
        // is (1, 0.9).
        movepath[1] = this.transform.position + ((playerpos - this.transform.position)/2)+new Vector3(0,0.5f,0);
        movepath[2] = playerpos;

        Hashtable hash = new Hashtable();
        //移動パス
        hash.Add("path", movepath);
        //--------速度------------
        hash.Add("time", 0.7f);
        //-----動き補正-----
        hash.Add("easetype", iTween.EaseType.easeInSine);
        hash.Add("oncomplete", "StartAnimation");
        iTween.MoveTo(this.gameObject,hash);

    }
    //爆発アニメーション開始
    private void StartAnimation() {
        //爆発アニメーション
        this.GetComponent<Animator>().enabled = true;
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.STONE,1.0f);
    }
    //当たり判定を作る
    private void StartCollision() {
        this.GetComponent<PolygonCollider2D>().enabled = true;
    }
    
    //オブジェクトの消去をアニメーションから呼びます
    private void DestroyObj() {
        Destroy(this.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other) {

        //ダメージ判定がtrueなら何もしない
        if (damegeFlg == false) {
            //キャラクターに当たったら
            if (other.gameObject.tag == "Player") {
                //ダメージ計算を行う
                damegeFlg = true;
                other.gameObject.GetComponent<CharaManager>().Damage(attackpower, Vector3.zero);
            }
            if (other.gameObject.tag == "Defence") {
                other.gameObject.GetComponent<DefenceAction>().Damage(attackpower);
                damegeFlg = true;
            }
        }
    }

}
