/*
 * Plays a short revival effect over the player. Awake moves it to the Player-tagged object's local
 * position, and Start plays a sound and runs an iTween value from 0 to 11 over 0.2 seconds. Each
 * update shows sprite img[floor(v)], so img needs at least 12 entries. On completion,
 * GameOver.ContinueAction1 is called before the effect destroys itself.
 */
using UnityEngine;
using System.Collections;

public class RestoredLight2ActionNewBehaviourScript : MonoBehaviour
{

		/* 変数宣言 */
		private SpriteRenderer sr; // スプライトレンダラー格納用
		public Sprite[] img; // スプライト画像の入れ物


		void Awake ()
		{
				/* 位置を操作中のキャラの上にあわせる */
				this.transform.localPosition = GameObject.FindGameObjectWithTag ("Player").transform.localPosition;
		}

		// Use this for initialization
		void Start ()
		{
				SoundManager.Instance.PlaySE (SoundManager.ENUM_SE.CONTINUE2, 1.5f); // SE再生

				
				/* スプライトレンダラーセット */
				sr = GetComponent<SpriteRenderer> ();
				
				/**************************************
				* 復活時のエフェクトアニメーション開始
				**************************************/
				Hashtable hashtable = new Hashtable ();
				hashtable.Add ("from", 0f);
				hashtable.Add ("to", 11f);
				hashtable.Add ("time", 0.2f);
				hashtable.Add ("onupdate", "RestoredAnimation");
				hashtable.Add ("oncomplete", "DestroyObj");
				
				iTween.ValueTo (gameObject, hashtable);
						
		}

		/************************************************************************
		* 復活エフェクトのスプライトを切り替える
		* @param float v : 現在の再生位置
		***********************************************************************/
		void RestoredAnimation (float v)
		{
				int number = Mathf.FloorToInt (v); // int型に変換して
				// For example, v = 5.7 floors to 5 and shows img[5]. The final value, 11, shows
				// img[11].
				sr.sprite = img [number]; // スプライト画像を切替
		}
	
		
		/*************************************************************
		* オブジェクトを破棄する
		**************************************************************/
		void DestroyObj ()
		{
				
				GameObject.FindGameObjectWithTag ("GameOver").GetComponent<GameOver> ().ContinueAction1 (); // ゲームオーバー処理
				
				Destroy (gameObject);
		}
		
}
