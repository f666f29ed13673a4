/*
 * Message box shown after the item store. On Start it puts itself under the game-over window or
 * the front window layer and shows Japanese or English text. DestroyObj sets timeScale back to 1
 * when opened from game over, then removes the box.
 */
using UnityEngine;
using UnityEngine.UI;

//アイテムストアを閉じた後に出るメッセージのScript
public class ItemStoreMsgBox : MonoBehaviour {

	public Text text;

	// ゲームオーバー画面から開いた時はtrue（ContinueErrMsgがtimeScaleを0にしている）
	public bool gameOverWindowFlg = false;

	void Start() {
		// ゲームオーバー画面から開いた時はその上に出す
		if (gameOverWindowFlg) {
			transform.SetParent(GameObject.FindGameObjectWithTag("GameOver").transform, false);
		} else {
			transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform, false);
		}
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			text.text = Constant.ITEM_STORE_MSG_JA;
		} else {
			text.text = Constant.ITEM_STORE_MSG_EN;
		}
	}

	public void DestroyObj() {
		// 止めていた時間を戻して、ゲームオーバー画面を再び動かす
		if (gameOverWindowFlg) {
			Time.timeScale = 1;
		}
		Destroy(gameObject);
	}
}
