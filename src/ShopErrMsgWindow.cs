/*
 * Error pop-up for a failed shop action: not enough gold, not enough crystals, or the daily reward
 * not yet available. ShopWindow instantiates it and sets payment_type at once; Awake has already
 * parented it under the front window layer, and Start then picks the Japanese or English text for
 * that type. payment_type therefore has to be set before the first frame, or the default GOLD text
 * is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopErrMsgWindow : PopUpWindowBase {

	public enum PAYMENT_TYPE
    {
        GOLD,
        CRYSTAL,
        DAILY
    }

    public PAYMENT_TYPE payment_type;
    public Text msg;

    void Awake()
    {
        name = "ShopErrMsgWindow";

        transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform, false);
    }

    void Start()
    {
        ChangeWindowMsg();
    }

    void ChangeWindowMsg()
    {
        // A value outside the three cases leaves msg as it is in the prefab.
        switch (payment_type)
        {
            case PAYMENT_TYPE.GOLD:

                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    msg.text = Constant.SHOP_ERR_MSG_NOMONEY_JA;
                }
                else
                {
                    msg.text = Constant.SHOP_ERR_MSG_NOMONEY_EN;
                }
                break;
            case PAYMENT_TYPE.CRYSTAL:

                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    msg.text = Constant.SHOP_ERR_MSG_CRYSTAL_JA;
                }
                else
                {
                    msg.text = Constant.SHOP_ERR_MSG_CRYSTAL_EN;
                }
                break;
            case PAYMENT_TYPE.DAILY:

                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    msg.text = Constant.SHOP_ERR_MSG_DAILY_JA;
                }
                else
                {
                    msg.text = Constant.SHOP_ERR_MSG_DAILY_EN;
                }
                break;
        }
    }
}
