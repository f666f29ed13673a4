/*
 * Shows a localized "not enough crystal" prompt under the GameOver-tagged object; the player
 * either opens the item store, pausing time and flagging the store message as coming from game
 * over, or just closes the prompt.
 */
using UnityEngine;
using UnityEngine.UI;

//コンティニューできなかったビューのScript
public class ContinueErrMsg : MonoBehaviour {

	public Text text;

	public GameObject itemStoreMsg;
	void Start() {
        // Passing false keeps the prompt's local layout instead of its world position.
        transform.SetParent(GameObject.FindGameObjectWithTag("GameOver").transform, false);
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            text.text = textJa;
        } else {
            text.text = textEn;
        }
    }

	static string textJa = "クリスタルが不足しています\r\nクリスタルを購入しますか？";
    static string textEn = "Not enough Crystal\r\nDo you buy a crystal?";

    public void OpenItemStore() {
        // Freezes time-scaled updates while the store is open.
        Time.timeScale = 0;
        AppC.ItemStore.OpenItemStoreView();
        Instantiate(itemStoreMsg).GetComponent<ItemStoreMsgBox>().gameOverWindowFlg = true;
        Destroy(gameObject);
    }

    public void DestroyObj() {
        Destroy(gameObject);
    }
}
