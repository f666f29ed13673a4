/*
 * Fills an item-effect popup for one of ten collection buffs. On Start the popup moves under the
 * FrontWindowPlace object, keeping its local layout, and ItemInfo writes the name and effect text
 * for the buff chosen by itemNo. itemNo must be set before Start runs, by whoever creates the
 * popup or in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEffectDiplayAction : MonoBehaviour
{
	public int itemNo;
    public Text itemName;
	public Text itemEffectDisplay;

	// Start is called before the first frame update
	void Start()
    {
		transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform, false);

		ItemInfo();
	}

	/// <summary>
	/// Values 0 to 9 each map to one buff, and any other itemNo leaves both Text fields as they
	/// were.
	/// </summary>
	void ItemInfo()
	{
		// Each case builds the effect line as prefix, buff value times 100 and suffix, so a stored
		// fraction of 0.25 displays as 25 between the two strings.
		switch(itemNo)
		{
			case 0:
				itemName.text = Constant.COLLECTION_BUFF_HP_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_HP_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_HP * 100) + Constant.COLLECTION_BUFF_HP_EFFECT_DISPLAY_END;
				break;
			case 1:
				itemName.text = Constant.COLLECTION_BUFF_SP_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_SP_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_SP * 100) + Constant.COLLECTION_BUFF_SP_EFFECT_DISPLAY_END;
				break;
			case 2:
				itemName.text = Constant.COLLECTION_BUFF_SPREG_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_SPREG_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_SPREG * 100) + Constant.COLLECTION_BUFF_SPREG_EFFECT_DISPLAY_END;
				break;
			case 3:
				itemName.text = Constant.COLLECTION_BUFF_ATK_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_ATK_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_ATK * 100) + Constant.COLLECTION_BUFF_ATK_EFFECT_DISPLAY_END;
				break;
			case 4:
				itemName.text = Constant.COLLECTION_BUFF_SA_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_SA_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_SA * 100) + Constant.COLLECTION_BUFF_SA_EFFECT_DISPLAY_END;
				break;
			case 5:
				itemName.text = Constant.COLLECTION_BUFF_SACHA_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_SACHA_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_SACHA * 100) + Constant.COLLECTION_BUFF_SACHA_EFFECT_DISPLAY_END;
				break;
			case 6:
				itemName.text = Constant.COLLECTION_BUFF_EXP_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_EXP_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_EXP * 100) + Constant.COLLECTION_BUFF_EXP_EFFECT_DISPLAY_END;
				break;
			case 7:
				itemName.text = Constant.COLLECTION_BUFF_GOLD_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_GOLD_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_GOLD * 100) + Constant.COLLECTION_BUFF_GOLD_EFFECT_DISPLAY_END;
				break;
			case 8:
				itemName.text = Constant.COLLECTION_BUFF_ITEM_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_ITEM_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_ITEM * 100) + Constant.COLLECTION_BUFF_ITEM_EFFECT_DISPLAY_END;
				break;
			case 9:
				itemName.text = Constant.COLLECTION_BUFF_BUY_PRICE_NAME;
				itemEffectDisplay.text = Constant.COLLECTION_BUFF_BUY_PRICE_EFFECT_DISPLAY_START + (Constant.COLLECTION_BUFF_BUY_PRICE * 100) + Constant.COLLECTION_BUFF_BUY_PRICE_EFFECT_DISPLAY_END;
				break;
		}
	}
}
