/*
 * SetItem loads one entry's icon sprite from a Resources path and shows its count with digit
 * grouping, such as x1,234.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionItem : MonoBehaviour {

	public Image itemImage;
	public Text itemCountText;

	private int itemNo;

	public void SetItem(int no, string iconPath, int count) {

		itemNo = no;

		itemImage.sprite = Resources.Load<Sprite> (iconPath);

		itemCountText.text = "x" + count.ToString ("n0");
	}

	public void SelectItem() {

	}

}
