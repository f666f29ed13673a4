/*
 * Overflow confirmation popup. Awake moves it under the front window layer and Start shows the
 * localized message. SelectYes sets the shop's goldCounterStopFlg, calls SelectBuy again and
 * closes. The inherited DestroyWindow closes it without buying.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 水晶でゴールドを買うとき、所持ゴールドの上限を超える場合の確認ウィンドウ。
/// はい：ShopWindow.goldCounterStopFlg を立てて購入し直す。いいえ：DestroyWindow で閉じる。
/// </summary>
public class ShopConfirmationWindow : PopUpWindowBase {

	public Text msg;

	void Awake()
	{
		transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform, false);
	}

	void Start()
	{
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			msg.text = Constant.SHOP_CONFIRMATION_MSG_JA;
		}
		else
		{
			msg.text = Constant.SHOP_CONFIRMATION_MSG_EN;
		}
	}

	// はい
	public void SelectYes()
	{
		ShopWindow shop = GameObject.FindGameObjectWithTag("Shop").GetComponent<ShopWindow>();
		shop.goldCounterStopFlg = true;
		shop.SelectBuy();
		Destroy(gameObject);
	}
}
