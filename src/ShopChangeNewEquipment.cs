/*
 * Confirmation pop-up that equips a just-bought weapon, talisman or amulet by copying its
 * master-data values into the shared GameData. ShopWindow.SelectBuy instantiates it and sets
 * equipNo and equip_type right after Instantiate, so Awake has already run by then but Start has
 * not. Awake parents the window under the tutorial or normal front-window layer and picks the
 * language sheet index, and Start looks up GameData. ChangeEquip writes the chosen item's stats,
 * saves, has the shop preview and the base status panel refresh, then closes through
 * DestroyWindow, which on its own is the way to close without equipping.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShopChangeNewEquipment : MonoBehaviour {

    private GameData gameData;

    //武器マスタ
    public WeaponData weaponData;

    //魔除けマスタ
    public TalismanData talismanData;

    //アミュレットマスタ
    public AmuletData amuletData;

    //装備欄判別用
    public enum EQIOP_TYPE
    {
        WEAPON,
        TALISMAN,
        AMULET
    }

    /// <summary>
    /// Set by ShopWindow after Instantiate; it picks which master table ChangeEquip reads and which
    /// GameData fields it overwrites.
    /// </summary>
    public EQIOP_TYPE equip_type;
    /// <summary>
    /// For weapons and talismans this is a row in the master list, the same row number the shop
    /// charged for; for amulets it is the sheet index and the index into amuletName_EN.
    /// </summary>
    public int equipNo;

    //現在値が日本語か英語か(配列上 0は日本語,1は英語テキストが入る)
    enum LOCALIZE_LANG
    {
        ja = 0,
        other
    }
    /// <summary>
    /// Index into the weaponData and talismanData sheets: 0 on a Japanese device, 1 otherwise.
    /// Amulet sheets are not split by language, so amulets do not use it.
    /// </summary>
    private int localizeLang;

    /// <summary>
    /// Indexed by the same equipNo as amuletData.sheets, so entry k must belong to amulet sheet k.
    /// </summary>
    private string[] amuletName_EN = { "Ring of Ruby", "Ring of Obsidian", "Ring of Sapphire", "Ring of Diamond" };

    void Awake()
    {
        // A TownTutorial-tagged object being present sends the window to the tutorial's own front
        // layer; passing false to SetParent keeps the prefab's local layout instead of its world
        // position.
        if(GameObject.FindGameObjectWithTag("TownTutorial"))
        {
            transform.SetParent(GameObject.FindGameObjectWithTag("TutorialFrontWindowPlace").transform, false);
        }
        else
        {
            transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform, false);
        }

        //端末の言語設定が「日本語」かどうか
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            localizeLang = (int)LOCALIZE_LANG.ja;
        }
        else
        {
            localizeLang = (int)LOCALIZE_LANG.other;
        }
    }

    // Use this for initialization
    void Start () {

        // gameData is only set here, one frame after instantiation, so ChangeEquip works only when
        // it is pressed after Start has run.
        gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
	}
    /// <summary>
    /// 装備変更
    /// </summary>
    public void ChangeEquip()
    {
        //ボタンクリック音
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);

        if (equip_type == EQIOP_TYPE.WEAPON)
        {
            //選択されている装備のステータス値を格納
            string name = weaponData.sheets[localizeLang].list[equipNo].Name;
            int atk = weaponData.sheets[localizeLang].list[equipNo].Atk;

            gameData.weaponDamage = atk;
            gameData.equipWeaponName = name;
            gameData.equipWeaponNo = equipNo;
            // Attack is the weapon's base value raised by 5% per strength point, rounded down: Atk
            // 100 with strength 4 gives 100 + 100 × 0.2 = 120. ShopWindow.ViewChangeStatus
            // previews the same formula.
            gameData.atk = Mathf.FloorToInt(atk + (atk * (gameData.strength * 0.05f)));
        }
        else if (equip_type == EQIOP_TYPE.TALISMAN)
        {
            //選択されている装備のステータス値を格納
            string name = talismanData.sheets[localizeLang].list[equipNo].Name;
            int maxSp = talismanData.sheets[localizeLang].list[equipNo].Power;
            float spRegene = talismanData.sheets[localizeLang].list[equipNo].Regene;

            gameData.equipTalismanName = name;
            gameData.equipTalismanNo = equipNo;

            gameData.maxSp = maxSp;
            // Current SP is refilled to the new maximum instead of keeping its old value.
            gameData.sp = maxSp;
            gameData.spRegene = spRegene;
        }
        else
        {
            // flgCount becomes the number of set step-up flags among all five for this amulet;
            // with three flags set, row 2 (flgCount - 1) holds the owned level.
            int flgCount = 0;
            //アミュレットの最大所持Lv判別用
            for (int i = 0; i < 5; i++)
            {
                if (gameData.amuletStepUpFlg[equipNo, i] == true)
                {
                    flgCount++;
                }
            }

            //リングの名称を判別する ⇒ リスト上では「String⇒String IntParseできない」ため
            // リスト先の要素数 -1をして、flgCountによって名称判別
            //選択されている装備のステータス値を格納
            string name;
            // The Japanese name comes from the sheet row; other languages take the fixed English
            // name from amuletName_EN, while the level number always comes from the sheet.
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                name = amuletData.sheets[equipNo].list[flgCount - 1].Name + " Lv" + amuletData.sheets[equipNo].list[flgCount - 1].Lv;
            }
            else
            {
                name = amuletName_EN[equipNo] + " Lv" + amuletData.sheets[equipNo].list[flgCount - 1].Lv;
            }
            int lv = amuletData.sheets[equipNo].list[flgCount - 1].Lv;
            int option1 = amuletData.sheets[equipNo].list[flgCount - 1].Option1;
            int option2 = amuletData.sheets[equipNo].list[flgCount - 1].Option2;
            string type = amuletData.sheets[equipNo].list[flgCount - 1].Type;

            gameData.equipAmuletName = name;
            gameData.equipAmuletNo = equipNo;
            gameData.equipAmuletType = type;
            gameData.equipAmuletLv = lv;
            gameData.equipAmuletOption1 = option1;
            gameData.equipAmuletOption2 = option2;
        }

        // Saved before the two refreshes so the stored data already holds the new equipment when
        // the shop and status panel redraw.
        gameData.Save();
        // Recomputes the shop's "current ⇒ new" line against the stats just written.
        GameObject.FindGameObjectWithTag("Shop").GetComponent<ShopWindow>().ViewChangeStatus();
        GameObject.FindGameObjectWithTag("BaseStatus").GetComponent<BaseStatus>().EachEquipDisplay();

        DestroyWindow();
    }

    //選択ウィンドウを削除
    public void DestroyWindow()
    {
        // Stops any playing effect before the select sound so the two do not overlap;
        // ChangeEquip's earlier sound is cut off by this stop.
        SoundManager.Instance.StopSE();
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);
        Destroy(this.gameObject);
    }
}
