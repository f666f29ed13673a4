/*
 * Shop screen with four tabs: weapons, talismans, amulet level-ups, and crystal packs that buy
 * gold plus a daily reward plate. Awake fills the name and price labels from the master data,
 * shades sold-out plates and starts on the weapon tab. Plate clicks call SelectWeapon,
 * SelectTalisman, SelectAmulet or SelectCrystal, which store the choice and show a "current ⇒
 * after" line through ViewChangeStatus; SelectBuy then checks gold, crystals or the daily date,
 * spends, updates GameData, saves, and may open ShopChangeNewEquipment, ShopErrMsgWindow or a
 * confirmation window. shopStatus, set by SelectTab, decides which selection each step reads, and
 * 99 means nothing selected.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShopWindow : PopUpWindowBase {

    /// <summary>
    /// The values double as the tab numbers SelectTab receives: 0 weapon, 1 talisman, 2 amulet, 3
    /// crystal.
    /// </summary>
    public enum SHOP_TYPE
    {
        WEAPON,
        TALISMAN,
        AMUlET,
        CRYSTAL
    }

    //GameData
    private GameData gameData;

    //武器マスタ
    public WeaponData weaponData;

    //魔除けマスタ
    public TalismanData talismanData;

    //アミュレットマスタ
    public AmuletData amuletData;

    //ショップ要素設定
    public GameObject weaponSet;
    public GameObject talismanSet;
    public GameObject amuletSet;
    public GameObject crystalSet;

    public GameObject errMsgWindow;
    public GameObject changeEquip;
    public GameObject confirmationWindow;

    /// <summary>
    /// 99 means no selection, and SelectBuy returns early on it. Weapon and talisman values are
    /// master-list rows (plate number + 1), the amulet value is a sheet index, and the crystal
    /// value is the plate number, with 0 for the daily reward plate.
    /// </summary>
    private int selectedWeaponNo = 99;
    private int selectedTalismanNo = 99;
    private int selectedAmuletNo = 99;
    private int selectedCrystalNo = 99;
    /// <summary>
    /// These are parallel arrays. Entry k is the gold gained and the crystals paid for crystal
    /// plate k + 1. Example: plate 2 costs 8 crystals and gives 100,000 gold. Both arrays must
    /// keep the same length.
    /// </summary>
    private int[] crystalPackGold = { 10000, 100000, 1000000, 10000000, 100000000, 1000000000 };
    /// <summary>
    /// SelectBuy compares the crystal count from AppC.ItemStore against this price and subtracts it
    /// when a pack is bought.
    /// </summary>
    private int[] crystalPackPrice = { 1, 8, 50, 200, 600, 1200 };

    public Text lblStatus;

    public GameObject weaponParentObj;
    public GameObject talismanParentObj;
    public GameObject amuletParentObj;
    public GameObject crystalParentObj;
    public GameObject weaponTab;
    public GameObject talismanTab;
    public GameObject amuletTab;
    public GameObject crystalTab;
    public Text txtBuyButton;
    public GameObject btnDailyReward;

    /// <summary>
    /// Captions for the buy button; SelectCrystal switches to the txtView pair for the daily reward
    /// plate, which plays a reward movie instead of charging.
    /// </summary>
    static string txtBuy_JA = "かう";
    static string txtBuy_EN = "Buy";
    
    static string txtView_JA = "みる";
    static string txtView_EN = "Watch";

    /// <summary>
    /// Shared scratch counter of owned amulet levels. AmuletWindow, ViewChangeStatus and SelectBuy
    /// each count into it and reset it to 0 afterwards, so it has to be 0 whenever one of them
    /// starts or their row indexes shift.
    /// </summary>
    private int amuletFlgCount = 0;
    /// <summary>
    /// Current tab; SelectBuy, GetItemPrice and the first three branches of ViewChangeStatus all
    /// branch on it.
    /// </summary>
    public SHOP_TYPE shopStatus;

    //現在値が日本語か英語か(配列上 0は日本語,1は英語テキストが入る)
    enum LOCALIZE_LANG
    {
        ja = 0,
        other
    }
    private int localizeLang;

    /// <summary>
    /// While false, a crystal pack that would take gold to Constant.LIMIT_GOLD or beyond opens
    /// confirmationWindow instead of buying. This class only ever resets it to false, after a
    /// completed pack purchase.
    /// </summary>
    public bool goldCounterStopFlg;

    void Awake()
    {
        name = "ShopSet";

        // Looked up in Awake rather than Start because the fill calls below already read GameData.
        gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();

        transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform, false);

        //端末の言語設定が「日本語」かどうか
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // 0 or 1 picks which weaponData and talismanData sheet supplies names, prices and
            // stats for the whole shop.
            localizeLang = (int)LOCALIZE_LANG.ja;
        }
        else
        {
            localizeLang = (int)LOCALIZE_LANG.other;
        }

        // The labels are filled once here; later only AmuletWindow runs again, after an amulet
        // level is bought. Unity's GameObject.Find only finds active objects, so these calls have
        // to come before the panels are hidden below.
        WeaponWindow();
        TalismanWindow();
        AmuletWindow();

        //ショップのステータスにウェポンをセット
        shopStatus = SHOP_TYPE.WEAPON;
        // Shades plates already bought; it only turns filters on and never clears them.
        SetSoldOut();
        lblStatus.text = string.Empty;

        // With the talisman, amulet and crystal plates hidden, only the weapon panel shows,
        // matching shopStatus WEAPON.
        talismanParentObj.SetActive(false);
        amuletParentObj.SetActive(false);
        crystalParentObj.SetActive(false);

        //最初に表示する装備タブ以外を非アクティブに
        talismanTab.transform.FindChild("Activebg").gameObject.SetActive(false);
        amuletTab.transform.FindChild("Activebg").gameObject.SetActive(false);
        crystalTab.transform.FindChild("Activebg").gameObject.SetActive(false);

        //Buyをセット
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            // Starts with the buy caption; SelectCrystal can later change it to the watch caption.
            txtBuyButton.text = txtBuy_JA;
        }
        else
        {
            txtBuyButton.text = txtBuy_EN;
        }
    }

    /// <summary>
    /// 売り切れたプレートにフィルターをかける
    /// </summary>
    void SetSoldOut()
    {
        // cnt starts at 1 because the sold flags are indexed by master row and plate k (0-based)
        // shows row k + 1. GetComponentsInChildren walks the hierarchy depth-first, so plate order
        // is the child order in the scene.
        int cnt = 1;
        Transform[] allWeaponChildren = weaponParentObj.transform.GetComponentsInChildren<Transform>();
        foreach (Transform child in allWeaponChildren)
        {
            if (child.name == "weapon")
            {
                // Example: the third weapon plate found reads weaponSoldFlg[3].
                if (gameData.weaponSoldFlg[cnt] == true)
                {
                    child.FindChild("soldOutFilter").gameObject.SetActive(true);
                }
                cnt++;
            }
        }

        cnt = 1;
        Transform[] allTalismanChildren = talismanParentObj.transform.GetComponentsInChildren<Transform>();
        foreach (Transform child in allTalismanChildren)
        {
            if (child.name == "talisman")
            {
                if (gameData.talismanSoldFlg[cnt] == true)
                {
                    child.FindChild("soldOutFilter").gameObject.SetActive(true);
                }
                cnt++;
            }
        }

        // Amulets count from 0 because plate i is amulet sheet i. A plate is shaded once its fifth
        // step-up flag (index 4) is set, meaning every level is bought, and each amulet's filter
        // child has its own numbered name such as soldOutFilter0.
        cnt = 0;
        Transform[] allAmuletChildren = amuletParentObj.transform.GetComponentsInChildren<Transform>();
        foreach (Transform child in allAmuletChildren)
        {
            if (child.name == "amulet")
            {
                if (gameData.amuletStepUpFlg[cnt, 4] == true)
                {
                    child.FindChild("soldOutFilter" + cnt).gameObject.SetActive(true);
                }
                cnt++;
            }
        }
    }

    /// <summary>
    /// 武器情報表示処理
    /// </summary>
    void WeaponWindow()
    {
        //武器
        for (int i = 0; i < gameData.weaponSoldFlg.Length - 1; i++)
        {
            //配列にNoを挿入してマスターデータからステータスを抜き出し、ボタンに値段をセット
            //コレクション特典に応じて値段変動
            int buyPrice = weaponData.sheets[localizeLang].list[i + 1].Buy;
            // Collection discount: price minus floor(price × COLLECTION_BUFF_BUY_PRICE ×
            // collectionBuyPrice), so the amount taken off rounds down. If that product were 0.05,
            // 1,250 G would lose 62 and show 1,188 G. GetItemPrice repeats this formula for the
            // amount charged, so the two must change together.
            buyPrice -= Mathf.FloorToInt(buyPrice * (Constant.COLLECTION_BUFF_BUY_PRICE * gameData.collectionBuyPrice));

            //ショップ画像は1から始まるため、添え字は+1する
            GameObject.Find("weaponname" + i).GetComponent<Text>().text = weaponData.sheets[localizeLang].list[i + 1].Name;
            // Plate labels are found by name, weaponname0 upward, one per sold flag after index 0;
            // n0 adds group separators and drops decimals.
            GameObject.Find("weaponprice" + i).GetComponent<Text>().text = buyPrice.ToString("n0") + " G";
        }
    }

    /// <summary>
    /// 魔除け情報表示処理
    /// </summary>
    void TalismanWindow()
    {
        //魔除け
        for (int i = 0; i < gameData.talismanSoldFlg.Length - 1; i++)
        {
            // Same scheme as the weapons: flag 0 has no plate, the loop runs Length - 1 times and
            // plate i shows row i + 1.
            int buyPrice = talismanData.sheets[localizeLang].list[i + 1].Buy;
            // Discounted the same way as weapon prices, and matched by GetItemPrice.
            buyPrice -= Mathf.FloorToInt(buyPrice * (Constant.COLLECTION_BUFF_BUY_PRICE * gameData.collectionBuyPrice));

            //ショップ画像は1から始まるため、添え字は+1する
            GameObject.Find("talismanname" + i).GetComponent<Text>().text = talismanData.sheets[localizeLang].list[i + 1].Name;
            GameObject.Find("talismanprice" + i).GetComponent<Text>().text = buyPrice.ToString("n0") + " G";
        }
    }

    /// <summary>
    /// アミュレット情報
    /// </summary>
    void AmuletWindow()
    {
        //指輪
        for (int i = 0; i < gameData.amuletStepUpFlg.GetLength(0); i++)
        {
            //現在の所持Lv判定
            for (int j = 0; j < 4; j++)//j<4⇒配列Lv4から抜けて配列マスター上の4として取得
            {
                // Counts owned levels among the first four flags only, so amuletFlgCount never
                // goes past 4 and always indexes a row of the sheet. Example: two flags set gives
                // the price and name of row 2, and the label reads row 1's Lv ⇒ row 2's Lv.
                if (gameData.amuletStepUpFlg[i, j] == true)
                {
                    amuletFlgCount++;
                }
            }

            // The price shown is for the next level, the row just after the owned ones.
            int buyPrice = amuletData.sheets[i].list[amuletFlgCount].Buy;
            buyPrice -= Mathf.FloorToInt(buyPrice * (Constant.COLLECTION_BUFF_BUY_PRICE * gameData.collectionBuyPrice));

            //現在のLvと次のLvを表示
            GameObject.Find("amuletname" + i).GetComponent<Text>().text = amuletData.sheets[i].list[amuletFlgCount].Name + "\r\nLv" + amuletData.sheets[i].list[amuletFlgCount - 1].Lv + " ⇒ Lv" + amuletData.sheets[i].list[amuletFlgCount].Lv;
            GameObject.Find("amuletprice" + i).GetComponent<Text>().text = buyPrice.ToString("n0") + " G";

            //amuletFlgCountをもどす
            amuletFlgCount = 0;
        }
    }

    /// <summary>
    /// ゴールド表示タブのデイリーリワード表示切り替え
    /// </summary>
    public void SwithDailyRewardButton()
    {
        // DateTime.Today drops the time of day, so the button appears only once the calendar date
        // is past DailyRewardDate. SelectBuy refuses the reward on the opposite test (<=), so the
        // button and the purchase agree.
        DateTime timeStamp = DateTime.Today;

        if (timeStamp > gameData.DailyRewardDate)
        {
            btnDailyReward.SetActive(true);
        }
        else
        {
            btnDailyReward.SetActive(false);
        }
    }

    /// <summary>
    /// ステータス上昇値表示
    /// </summary>
    public void ViewChangeStatus()
    {
        // Builds the "current ⇒ after" line for the current tab. It runs on plate clicks, after an
        // amulet purchase, and from ShopChangeNewEquipment after equipping.
        string viewMsg = string.Empty;
        long currentStatus = 0;
        long addstatus = 0;

        if (shopStatus == SHOP_TYPE.WEAPON)//武器
        {
            currentStatus = gameData.atk;
            int weaponAtk = weaponData.sheets[localizeLang].list[selectedWeaponNo].Atk;
            // Same formula as ShopChangeNewEquipment.ChangeEquip, so the right side is the atk the
            // player would get by equipping it. Example: Atk 50 with strength 10 gives 50 + 50 ×
            // 0.5 = 75.
            addstatus = Mathf.FloorToInt(weaponAtk + (weaponAtk * (gameData.strength * 0.05f)));

            //ステータス文
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                viewMsg = Constant.SHOP_STATUS_MSG_WEAPON_JA;
            }
            else
            {
                viewMsg = Constant.SHOP_STATUS_MSG_WEAPON_EN;
            }

            //攻撃力に変化があった時のステータス文を表示
            lblStatus.text = viewMsg + currentStatus.ToString("n0") + " ⇒ " +  addstatus.ToString("n0");
        }
        else if (shopStatus == SHOP_TYPE.TALISMAN)//魔除け
        {
            // Talisman preview compares current max SP with the row's Power, which replaces max SP
            // outright when equipped.
            currentStatus = gameData.maxSp;
            addstatus = talismanData.sheets[localizeLang].list[selectedTalismanNo].Power;//魔除けはレベルアップしないので、現在値
            
            //ステータス文
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                viewMsg = Constant.SHOP_STATUS_MSG_TALISMAN_JA;
            }
            else
            {
                viewMsg = Constant.SHOP_STATUS_MSG_TALISMAN_EN;
            }

            //最大スタミナに変化があった時のステータス文を表示
            lblStatus.text = viewMsg + currentStatus.ToString("n0") + " ⇒ " + addstatus.ToString("n0");
        }
        else if (shopStatus == SHOP_TYPE.AMUlET)//アミュレット
        {
            //現在の所持レベル判別
            for (int i = 0; i < 5; i++)
            {
                // Counts all five flags, unlike AmuletWindow's four. Current values come from row
                // count - 1 and next values from row count clamped to 4, so at full level both
                // read row 4, neither option rises and no upgrade sentence is added.
                if (gameData.amuletStepUpFlg[selectedAmuletNo, i] == true)
                {
                    amuletFlgCount++;
                }
            }

            //現在値と選択中の数値を格納
            int current_option1 = amuletData.sheets[selectedAmuletNo].list[amuletFlgCount - 1].Option1;
            int current_option2 = amuletData.sheets[selectedAmuletNo].list[amuletFlgCount - 1].Option2;//現在値を取得するために-1する
            int next_option1 = amuletData.sheets[selectedAmuletNo].list[Mathf.Min(amuletFlgCount, 4)].Option1;
            int next_option2 = amuletData.sheets[selectedAmuletNo].list[Mathf.Min(amuletFlgCount, 4)].Option2;


            //ステータス文
            string text = string.Empty;

            // Reset right after use so the next user of the shared counter starts from 0.
            amuletFlgCount = 0;

            // Each amulet gets its base description plus at most one upgrade line. Option1 is
            // tested first, so if both options rise only the option1 line is added.
            if (selectedAmuletNo == 0)//赤色のアミュレットの説明分
            {
                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    text = Constant.SHOP_STATUS_MSG_RUBY_AMULET_JA;

                    if(next_option1 > current_option1)
                    {
                        text  += Constant.SHOP_STATUS_MSG_ATTACK_AREA_JA;
                    }
                    else if(next_option2 > current_option2)
                    {
                        text  += Constant.SHOP_STATUS_MSG_ATTACK_NUMBER_JA;
                    }
                }
                else
                {
                    text = Constant.SHOP_STATUS_MSG_RUBY_AMULET_EN;

                    if (next_option1 > current_option1)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_AREA_EN;
                    }
                    else if (next_option2 > current_option2)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_NUMBER_EN;
                    }
                }               
            }
            else if(selectedAmuletNo == 1)//黒色のアミュレットの説明文
            {
                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    text = Constant.SHOP_STATUS_MSG_OBSIDIAN_AMULET_JA;
                    if (next_option1 > current_option1)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_AREA_JA;
                    }
                    else if (next_option2 > current_option2)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_NUMBER_JA;
                    }
                }
                else
                {
                    text = Constant.SHOP_STATUS_MSG_OBSIDIAN_AMULET_EN;
                    if (next_option1 > current_option1)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_AREA_EN;
                    }
                    else if (next_option2 > current_option2)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_NUMBER_EN;
                    }
                }
            }
            else if (selectedAmuletNo == 2)//青色のアミュレットの説明文
            {
                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    text = Constant.SHOP_STATUS_MSG_SAPPHIRE_AMULET_JA;
                    if (next_option1 > current_option1)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_AREA_JA;
                    }
                    else if (next_option2 > current_option2)
                    {
                        // For amulet 2, a rise in option2 adds the duration text rather than the
                        // attack-number text used by amulets 0 and 1.
                        text += Constant.SHOP_STATUS_MSG_ATTACK_DURATION_JA;
                    }
                }
                else
                {
                    text = Constant.SHOP_STATUS_MSG_SAPPHIRE_AMULET_EN;
                    if (next_option1 > current_option1)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_AREA_EN;
                    }
                    else if (next_option2 > current_option2)
                    {
                        text += Constant.SHOP_STATUS_MSG_ATTACK_DURATION_EN;
                    }
                }
            }
            else if (selectedAmuletNo == 3)//緑色のアミュレットの説明文
            {
                if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    text = Constant.SHOP_STATUS_MSG_DIAMOND_AMULET_JA;
                    if (next_option1 > current_option1)
                    {
                        // Amulet 3 has its own pair of texts: size for option1 and all-status for
                        // option2.
                        text += Constant.SHOP_STATUS_MSG_SIZE_JA;
                    }
                    else if (next_option2 > current_option2)
                    {
                        text += Constant.SHOP_STATUS_MSG_ALL_STATUS_JA;
                    }
                }
                else
                {
                    text = Constant.SHOP_STATUS_MSG_DIAMOND_AMULET_EN;
                    if (next_option1 > current_option1)
                    {
                        text += Constant.SHOP_STATUS_MSG_SIZE_EN;
                    }
                    else if (next_option2 > current_option2)
                    {
                        text += Constant.SHOP_STATUS_MSG_ALL_STATUS_EN;
                    }
                } 
            }

            // Empty when selectedAmuletNo is none of 0 to 3, since text stays empty.
            lblStatus.text = text;
        }
        else if(selectedCrystalNo > 0 && selectedCrystalNo < 99)//水晶 ⇒ デイリーリワードの取得は除く
        {
            // Reached only on the crystal tab and only for plates 1 to 98; plate 0 (the daily
            // reward) and 99 (nothing chosen) fall through to the empty label. The preview is not
            // capped at LIMIT_GOLD.
            currentStatus = gameData.gold;

            if(Application.systemLanguage == SystemLanguage.Japanese)
            {
                viewMsg = Constant.SHOP_STATUS_MSG_GOLD_JA;
            }
            else
            {
                viewMsg = Constant.SHOP_STATUS_MSG_GOLD_EN;
            }

            // Plate n gives crystalPackGold[n - 1]; example: plate 3 with 20,000 gold shows 20,000
            // ⇒ 1,020,000.
            addstatus = gameData.gold + crystalPackGold[selectedCrystalNo - 1];
            lblStatus.text = viewMsg + currentStatus.ToString("n0") + " ⇒ " + addstatus.ToString("n0");
        }
        else
        {
            lblStatus.text = string.Empty;
        }
    }

    /// <summary>
    /// 武器商品（クリック）
    /// </summary>
    /// <param name="no"></param>
    public void SelectWeapon(int no)
    {
        //ボタンクリック音
        SoundManager.Instance.StopSE();
        // The earlier effect is stopped first so repeated clicks do not stack sounds.
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);
        
        //Buyをセット
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
           txtBuyButton.text = txtBuy_JA;
        }
        else
        {
            txtBuyButton.text = txtBuy_EN;
        }

        //選択されたもの以外を初期化した上で現在の値をセット
        selectedWeaponNo = no + 1;
        selectedTalismanNo = 99;
        selectedAmuletNo = 99;
       
        //ステータスを更新して表示
        ViewChangeStatus();
    }

    /// <summary>
    /// 魔除け商品（クリック）
    /// </summary>
    /// <param name="no"></param>
    public void SelectTalisman(int no)
    {
        //ボタンクリック音
        SoundManager.Instance.StopSE();
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);

        //Buyをセット
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            txtBuyButton.text = txtBuy_JA;
        }
        else
        {
            txtBuyButton.text = txtBuy_EN;
        }

        //選択されたもの以外を初期化した上で現在の値をセット
        selectedWeaponNo = 99;
        // Talisman plates also map to row no + 1.
        selectedTalismanNo = no + 1;
        selectedAmuletNo = 99;
        
        //ステータスを更新して表示
        ViewChangeStatus();
    }

    /// <summary>
    /// アミュレット商品（クリック）
    /// </summary>
    /// <param name="no"></param>
    public void SelectAmulet(int no)
    {
        //ボタンクリック音
        SoundManager.Instance.StopSE();
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);

        //Buyをセット
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            txtBuyButton.text = txtBuy_JA;
        }
        else
        {
            txtBuyButton.text = txtBuy_EN;
        }

        //選択されたもの以外を初期化した上で現在の値をセット
        selectedWeaponNo = 99;
        selectedTalismanNo = 99;
        // Amulet plates map straight to sheet index no with no offset, matching AmuletWindow.
        selectedAmuletNo = no;

        //ステータスを更新して表示
        ViewChangeStatus();
    }

    /// <summary>
    /// 水晶商品（クリック）
    /// </summary>
    /// <param name="no"></param>
    public void SelectCrystal(int no)
    {
        //ボタンクリック音
        SoundManager.Instance.StopSE();
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);

        //一つ目商品（デイリーリワード）の時は見る
        if (no == 0)
        {
            //Buyをセット
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                // Plate 0 is the daily reward, which is watched rather than bought, so the button
                // caption changes.
                txtBuyButton.text = txtView_JA;
            }
            else
            {
                txtBuyButton.text = txtView_EN;
            }
        }
        else//かう
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                txtBuyButton.text = txtBuy_JA;
            }
            else
            {
                txtBuyButton.text = txtBuy_EN;
            }
        }

        //選択されたもの以外を初期化した上で現在の値をセット
        selectedWeaponNo = 99;
        selectedTalismanNo = 99;
        selectedAmuletNo = 99;
        // The plate number is kept as is; packs then read index no - 1 in crystalPackGold and
        // crystalPackPrice.
        selectedCrystalNo = no;

        //ステータスを更新して表示
        ViewChangeStatus();
    }

    /// <summary>
    /// 各商品を購入する
    /// </summary>
    public void SelectBuy()
    {
        //ボタンクリック音
        SoundManager.Instance.StopSE();
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);

        //選択されていない時は何もしない
        if ((shopStatus == SHOP_TYPE.WEAPON && selectedWeaponNo == 99) || (shopStatus == SHOP_TYPE.TALISMAN && selectedTalismanNo == 99) || (shopStatus == SHOP_TYPE.AMUlET && selectedAmuletNo == 99) || (shopStatus == SHOP_TYPE.CRYSTAL && selectedCrystalNo == 99))
        {
            // Pressing buy with nothing chosen in the current tab's category does nothing beyond
            // the click sound.
            return;
        }

        if (shopStatus != SHOP_TYPE.CRYSTAL)
        {
            // flgData is the owned-flags array for the category and selectedNum the index tested
            // in it. For weapons and talismans it is GameData's own array, so setting an element
            // below writes straight into GameData.
            bool[] flgData = null;
            int selectedNum = 0;

            if (shopStatus == SHOP_TYPE.WEAPON)
            {
                flgData = gameData.weaponSoldFlg;
                selectedNum = selectedWeaponNo;
            }
            else if (shopStatus == SHOP_TYPE.TALISMAN)
            {
                flgData = gameData.talismanSoldFlg;
                selectedNum = selectedTalismanNo;
            }
            else
            {
                // Amulets copy their five flags into a new array, and selectedNum becomes the
                // count of set flags capped at 4, which is the next level's row. Example: three
                // owned levels test flgData[3]; all five owned caps at 4, finds flag 4 set and
                // returns.
                flgData = new bool[5];
                for (int i = 0; i < 5; i++)//シートの要素数が5
                {
                    flgData[i] = gameData.amuletStepUpFlg[selectedAmuletNo, i];
                }

                //現在の所持レベル判別
                for (int i = 0; i < 5; i++)
                {
                    if (gameData.amuletStepUpFlg[selectedAmuletNo, i] == true)
                    {
                        amuletFlgCount++;
                        if (amuletFlgCount >= 5)//これ以上カウントすると5になり、flgData配列の要素数オーバーエラー
                        {
                            amuletFlgCount = 4;
                        }
                    }
                }
                //配列にアミュレットflgDataを入れて、選択中の位置情報となるamuletFlgCountで判定する
                selectedNum = amuletFlgCount;

                amuletFlgCount = 0;
            }

            //以下で各flgを判別して処理
            if (flgData[selectedNum] == true)
            {
                // Already bought, or amulet already at full level: nothing is charged.
                return;
            }
            // GetItemPrice applies the same discount as the plate labels, so the charge matches
            // the shown price.
            int price = GetItemPrice();

            //お金がたりていなかったらエラー表示
            if (gameData.gold < price)
            {
                // The error window's Awake runs inside Instantiate and payment_type is set before
                // its Start picks the message.
                ShopErrMsgWindow script = Instantiate(errMsgWindow).GetComponent<ShopErrMsgWindow>();
                script.payment_type = ShopErrMsgWindow.PAYMENT_TYPE.GOLD;
            }
            else//問題なければお金を引いて処理、保存、表示更新
            {
                // Gold is only reduced on this path, after the check above.
                gameData.gold -= price;

                if (shopStatus == SHOP_TYPE.WEAPON || shopStatus == SHOP_TYPE.TALISMAN)
                {
                    // flgData is GameData's own array here, so this marks the item sold in the
                    // save data.
                    flgData[selectedNum] = true;
                }
                else
                {
                    // For amulets flgData is only a copy, so the new level is marked in GameData
                    // directly.
                    gameData.amuletStepUpFlg[selectedAmuletNo, selectedNum] = true;

                    //プレイ中のアクセサリを更新
                    if (amuletData.sheets[selectedAmuletNo].list[selectedNum].Type == gameData.equipAmuletType)
                    {
                        string name = amuletData.sheets[selectedAmuletNo].list[selectedNum].Name + " Lv" + amuletData.sheets[selectedAmuletNo].list[selectedNum].Lv;
                        int lv = amuletData.sheets[selectedAmuletNo].list[selectedNum].Lv;
                        int option1 = amuletData.sheets[selectedAmuletNo].list[selectedNum].Option1;
                        int option2 = amuletData.sheets[selectedAmuletNo].list[selectedNum].Option2;

                        gameData.equipAmuletName = name;
                        gameData.equipAmuletLv = lv;
                        gameData.equipAmuletOption1 = option1;
                        gameData.equipAmuletOption2 = option2;
                    }
                    
                    selectedNum = 0;
                    amuletFlgCount = 0;//ここでリセットしないと　AmuletWindowメソッドでの処理が狂うので注意
                    // Relabels the amulet plates and redoes the preview, since the owned level and
                    // next price have moved up one row.
                    AmuletWindow();
                    ViewChangeStatus();
                }

                // Shades the plate just bought, then saves the spent gold and the new flags
                // together.
                SetSoldOut();
                gameData.Save();

                //選択した装備より、今装備してる装備の番号が小さかったら確認ウィンドウを表示
                int nowEquipNo = 0;
                int selectEquipNo = 0;

                // Weapons and talismans offer the equip window only when the bought row is higher
                // than the equipped one; example: equipped weapon 2 and bought row 5 opens it with
                // equipNo 5. Amulets offer it whenever a different amulet is equipped.
                if (shopStatus != SHOP_TYPE.AMUlET)
                {
                    if(shopStatus == SHOP_TYPE.WEAPON)
                    {
                        nowEquipNo = gameData.equipWeaponNo;
                        selectEquipNo = selectedWeaponNo;
                    }
                    else if(shopStatus == SHOP_TYPE.TALISMAN)
                    {
                        nowEquipNo = gameData.equipTalismanNo;
                        selectEquipNo = selectedTalismanNo;
                    }
                

                    if (nowEquipNo < selectEquipNo)
                    {
                        // The window's Awake has run inside Instantiate; equipNo and equip_type
                        // are set before ChangeEquip can be pressed.
                        ShopChangeNewEquipment script = Instantiate(changeEquip).GetComponent<ShopChangeNewEquipment>();

                        script.equipNo = selectEquipNo;

                        if (shopStatus == SHOP_TYPE.WEAPON)
                        {
                            script.equip_type = ShopChangeNewEquipment.EQIOP_TYPE.WEAPON;
                        }
                        else if (shopStatus == SHOP_TYPE.TALISMAN)
                        {
                            script.equip_type = ShopChangeNewEquipment.EQIOP_TYPE.TALISMAN;
                        }
                    }
                }
                else
                {
                    nowEquipNo = gameData.equipAmuletNo;
                    selectEquipNo = selectedAmuletNo;

                    if (nowEquipNo != selectEquipNo)
                    {
                        ShopChangeNewEquipment script = Instantiate(changeEquip).GetComponent<ShopChangeNewEquipment>();

                        script.equipNo = selectEquipNo;
                        script.equip_type = ShopChangeNewEquipment.EQIOP_TYPE.AMULET;
                    }            
                }                
            }
        }
        else//水晶商品だった場合の購入の処理
        {
            //デイリーリワード購入時 ⇒ 現在時間がゲームのセーブデータのデイリーリワードの時間より過去だったら ⇒ 処理を止めて表示をだけを出す
            if(selectedCrystalNo == 0)
            {
                //現在の時間軸を出して、無料時間ではなかったら処理を続ける
                DateTime timeStamp = DateTime.Today;
                // Today on or before DailyRewardDate means the reward is not available yet, so the
                // daily error is shown instead.
                if (timeStamp <= gameData.DailyRewardDate)
                {
                    ShopErrMsgWindow script = Instantiate(errMsgWindow).GetComponent<ShopErrMsgWindow>();
                    script.payment_type = ShopErrMsgWindow.PAYMENT_TYPE.DAILY;
                }
                else
                {
                    //広告を見る処理
                    if ((GameObject.FindGameObjectWithTag("Adfurikun")))
                    {
                        // Starts the crystal reward movie only if the tagged reward-movie object
                        // exists; this method changes no gold, date or save data, and with no such
                        // object the press does nothing.
                        GameObject.FindGameObjectWithTag("Adfurikun").GetComponent<RewardMovieManager>().PlayMovieReward(RewardMovieManager.MOVIE_REWARD_TYPE.CRYSTAL);                       
                    }
                }
            }
            else//水晶を消費して買う処理
            {
                //水晶がなかったらエラー
                int nowCrystal = AppC.ItemStore.GetItemCount("crystal");
                // The crystal count comes from AppC.ItemStore, not GameData; example: plate 2
                // needs at least 8 crystals.
                if (nowCrystal < crystalPackPrice[selectedCrystalNo - 1])
                {
                    ShopErrMsgWindow script = Instantiate(errMsgWindow).GetComponent<ShopErrMsgWindow>();
                    script.payment_type = ShopErrMsgWindow.PAYMENT_TYPE.CRYSTAL;
                }
                else
                {
                    //購入したゴールドが限界値を超えていたら確認画面表示
                    if (gameData.gold + crystalPackGold[selectedCrystalNo - 1] >= Constant.LIMIT_GOLD && goldCounterStopFlg == false)
                    {
                        // Returns before anything is spent; the purchase only goes through on a
                        // later SelectBuy once goldCounterStopFlg is true or gold is below the
                        // cap.
                        Instantiate(confirmationWindow);
                        return;
                    }
                    else//限界値を超えていなかったら購入
                    {
                        // A negative count spends the pack's crystals; gold and totalGold then
                        // gain the pack amount and are clamped to their limits below.
                        AppC.ItemStore.AddItemCount("crystal", -crystalPackPrice[selectedCrystalNo - 1]);
                        gameData.gold = gameData.gold + crystalPackGold[selectedCrystalNo - 1];
                        gameData.totalGold = gameData.totalGold + crystalPackGold[selectedCrystalNo - 1];

                        //限界値を設定
                        if (gameData.gold >= Constant.LIMIT_GOLD)
                        {
                            // Any gold past the cap is discarded, which is why the confirmation
                            // above is shown first.
                            gameData.gold = Constant.LIMIT_GOLD;
                        }
                        if (gameData.totalGold >= Constant.LIMIT_TOTAL_GOLD)
                        {
                            gameData.totalGold = Constant.LIMIT_TOTAL_GOLD;
                        }

                        // Refreshes the crystal counter on the status panel before saving.
                        GameObject.FindGameObjectWithTag("BaseStatus").GetComponent<BaseStatus>().UpdateCrystalNumber();
                        gameData.Save();
                        // Cleared so the next purchase that reaches the cap asks again.
                        goldCounterStopFlg = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 値段を取得
    /// </summary>
    /// <returns></returns>
    int GetItemPrice()
    {
        // Returns the discounted price of the current tab's selection; the crystal tab has no gold
        // price and gets 0.
        int buyPrice;
        int currentLv = 0;

        if (shopStatus == SHOP_TYPE.WEAPON)
        {
            // Weapon and talisman selections are already master rows, so they index the list
            // directly.
            buyPrice = weaponData.sheets[localizeLang].list[selectedWeaponNo].Buy;
            buyPrice -= Mathf.FloorToInt(buyPrice * (Constant.COLLECTION_BUFF_BUY_PRICE * gameData.collectionBuyPrice));
            return buyPrice;
        }
        else if (shopStatus == SHOP_TYPE.TALISMAN)
        {
            buyPrice = talismanData.sheets[localizeLang].list[selectedTalismanNo].Buy;
            buyPrice -= Mathf.FloorToInt(buyPrice * (Constant.COLLECTION_BUFF_BUY_PRICE * gameData.collectionBuyPrice));
            return buyPrice;
        }
        else if (shopStatus == SHOP_TYPE.AMUlET)
        {
            //現在のレベル判別
            for (int i = 0; i < 4; i++)
            {
                // Counts only the first four flags, like AmuletWindow, so the price row is the
                // next level and matches the plate label.
                if (gameData.amuletStepUpFlg[selectedAmuletNo, i] == true)
                {
                    currentLv++;
                }
            }

            buyPrice = amuletData.sheets[selectedAmuletNo].list[currentLv].Buy;
            buyPrice -= Mathf.FloorToInt(buyPrice * (Constant.COLLECTION_BUFF_BUY_PRICE * gameData.collectionBuyPrice));
            return buyPrice;
        }
        // Crystal packs are paid in crystals, so no gold price applies.
        return 0;
    }

    //タブ切り替え
    public void SelectTab(int type)
    {
        //ボタンクリック音
        SoundManager.Instance.StopSE();
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);

        //全パネルもとのシーンに非表示
        CloseAllSet();

        //全てのタブを非アクティブして
        NonActiveAllTab();

        //不明な値をステータスから削除
        lblStatus.text = string.Empty;

        // type is compared with the SHOP_TYPE values; anything other than 0 to 2 opens the crystal
        // tab. Selections from earlier tabs are kept, and only the status label is cleared.
        if (type == (int)SHOP_TYPE.WEAPON)//武器タブ
        {
            weaponSet.SetActive(true);
            // Only the chosen tab's Activebg is turned back on after NonActiveAllTab cleared all
            // four.
            weaponTab.transform.FindChild("Activebg").gameObject.SetActive(true);//選択したタブだけをアクティブ表示に変更
            shopStatus = SHOP_TYPE.WEAPON;
        }
        else if (type == (int)SHOP_TYPE.TALISMAN)//魔除けタブ
        {
            talismanSet.SetActive(true);
            talismanTab.transform.FindChild("Activebg").gameObject.SetActive(true);
            shopStatus = SHOP_TYPE.TALISMAN;
        }
        else if (type == (int)SHOP_TYPE.AMUlET)//アミュレットタブ
        {
            amuletSet.SetActive(true);
            amuletTab.transform.FindChild("Activebg").gameObject.SetActive(true);
            shopStatus = SHOP_TYPE.AMUlET;
        }
        else//水晶タブ
        {
            // The daily reward button is rechecked each time the crystal tab opens, so a date
            // change while the shop is open shows on the next switch.
            crystalSet.SetActive(true);
            crystalTab.transform.FindChild("Activebg").gameObject.SetActive(true);
            shopStatus = SHOP_TYPE.CRYSTAL;

            //水晶タブを表示切り替えでデイリーリワードの有無判定処理を行う
            SwithDailyRewardButton();
        }
    }

    //シーンにあるパネルを全て消す
    void CloseAllSet()
    {
        // These are the *Set panels that SelectTab shows, not the *ParentObj objects Awake hides.
        weaponSet.SetActive(false);
        talismanSet.SetActive(false);
        amuletSet.SetActive(false);
        crystalSet.SetActive(false);
    }

    /// <summary>
    /// Turns off every tab's Activebg child so SelectTab can light exactly the chosen one.
    /// </summary>
    void NonActiveAllTab()
    {
        //全てのタブを非アクティブにする
        weaponTab.transform.FindChild("Activebg").gameObject.SetActive(false);
        talismanTab.transform.FindChild("Activebg").gameObject.SetActive(false);
        amuletTab.transform.FindChild("Activebg").gameObject.SetActive(false);
        crystalTab.transform.FindChild("Activebg").gameObject.SetActive(false);
    }
}
