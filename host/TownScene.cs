/*
 * Builds the Town scene in code. This means a main camera, and a canvas whose TownUIManager
 * receives the status, map, settings, shop and collection window prefabs. It also adds six hub
 * buttons, the status bar, a tutorial overlay and the story object. Every button is made by
 * TownButton, which adds an Image, a Button with a persistent listener that names a method and an
 * optional argument on a target, and an optional caption. Every fixed caption is made by TownText,
 * which writes the Japanese text and gives a TextLocalizer the English one. The tags that objects
 * are found by, such as FrontWindowPlace, LevelUpPlace, Shop and Story, are set here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

// Town: what the Town scene file and its window prefabs would hold; also the status bar and the
// story object that the Battle scene uses too.
static partial class Scenes
{
	public static void Town()
	{
		AddAdObjects ();

		GameObject cam = new GameObject ("Main Camera");
		cam.tag = "MainCamera";
		Camera mainCamera = cam.AddComponent<Camera> ();
		// Camera depths stack the views: the story camera is at 0, this main camera at 1 and the
		// tutorial camera at 2, and a higher depth draws later, on top.
		mainCamera.depth = 1;
		// The blur effect is attached but disabled, so the town draws unblurred until something
		// enables it.
		cam.AddComponent<BlurOptimized> ().enabled = false;

		GameObject canvas = new GameObject ("TownCanvas");
		canvas.tag = "TownCanvas";
		canvas.AddComponent<Canvas> ();
		TownUIManager ui = canvas.AddComponent<TownUIManager> ();
		ui.mainCamera = mainCamera;
		ui.gameDataPref = GameDataPref ();
		ui.soundManagerPref = SoundManagerPref ();
		// The tag and the TutorialManager component go directly on the asset object held in
		// tutorialManagerPref.
		ui.tutorialManagerPref = Engine.Asset ("TutorialManager");
		ui.tutorialManagerPref.tag = "TutorialManager";
		ui.tutorialManagerPref.AddComponent<TutorialManager> ();
		// The status and map windows carry only PopUpWindowBase; TownWindow gives each a
		// background image, a title and a close button.
		ui.statusSetPref = TownWindow ("StatusSet", "ステータス", "Status");
		ui.advMapSetPref = TownWindow ("AdvMapSet", "ぼうけんの地図", "Adventure Map");
		ui.settingSetPref = TownSettingPref ();
		ui.shopSetPref = TownShopPref ();
		ui.zukanSetPref = TownZukanPref ();

		// A null argument means the listener passes nothing; the ja/en pair becomes the button's
		// localized caption.
		TownButton (canvas, "btnStatus", ui, "SelectStatus", null, "ステータス", "Status");
		TownButton (canvas, "btnAdventure", ui, "SelectAdventure", null, "ぼうけん", "Adventure");
		TownButton (canvas, "btnShop", ui, "SelectShop", null, "おみせ", "Shop");
		TownButton (canvas, "btnZukan", ui, "SelectZukan", null, "ずかん", "Collection");
		TownButton (canvas, "btnSetting", ui, "SelectSetting", null, "せってい", "Settings");
		TownButton (canvas, "btnShare", ui, "Click_Share", null, "シェア", "Share");
		AddBaseStatus (canvas.transform);
		// An empty child whose only content is the FrontWindowPlace tag.
		Engine.Child (canvas, "FrontWindowPlace").tag = "FrontWindowPlace";

		// The tutorial is built after the window prefabs are assigned because TownTutorialCanvas
		// copies them out of ui; built earlier, it would receive nulls.
		TownTutorialCanvas (ui);
		AddStory ();
	}

	// the status bar (named and tagged "BaseStatus") with the place its level-up effect goes under
	public static GameObject AddBaseStatus(Transform parent)
	{
		GameObject obj = new GameObject ("BaseStatus");
		obj.tag = "BaseStatus";
		// Passing false keeps the local position, rotation and scale as created instead of
		// adjusting them to keep the world position.
		obj.transform.SetParent (parent, false);
		obj.AddComponent<Image> ().sprite = new Sprite ("base_status");
		BaseStatus s = obj.AddComponent<BaseStatus> ();
		s.txtLv = Engine.Child (obj, "txtLv").AddComponent<Text> ();
		s.txtExp = Engine.Child (obj, "txtExp").AddComponent<Text> ();
		s.txtGold = Engine.Child (obj, "txtGold").AddComponent<Text> ();
		s.txtCrystal = Engine.Child (obj, "txtCrystal").AddComponent<Text> ();
		s.txtWeapon = Engine.Child (obj, "txtWeapon").AddComponent<Text> ();
		s.txtTalisman = Engine.Child (obj, "txtTalisman").AddComponent<Text> ();
		s.txtAmulet = Engine.Child (obj, "txtAmulet").AddComponent<Text> ();
		// LevelUpPlace is an empty, tagged child of the bar with no component of its own.
		Engine.Child (obj, "LevelUpPlace").tag = "LevelUpPlace";

		// the level-up effect: gone at the end of its clip
		s.levelUpPref = Engine.Asset ("LevelUpAction");
		s.levelUpPref.AddComponent<LevelUpAction> ();
		s.levelUpPref.AddComponent<Image> ().sprite = new Sprite ("levelup");
		Animator anim = s.levelUpPref.AddComponent<Animator> ();
		// The clip lasts 1.5 s and fires DestroyObj at 1.4 s, so the effect removes itself just
		// before the clip would end.
		anim.AddClip ("LevelUp", 1.5f, (1.4f, "DestroyObj"));
		anim.defaultClip = "LevelUp";
		return obj;
	}

	// the story object (tag "Story"): its own camera under the scene's, and a tap-through window
	public static GameObject AddStory()
	{
		GameObject story = new GameObject ("Story");
		story.tag = "Story";
		Camera cam = Engine.Child (story, "StoryCamera").AddComponent<Camera> ();
		// Depth 0 places the story camera under the main camera at depth 1, and worldCamera ties
		// the story canvas to this camera.
		cam.depth = 0;
		story.AddComponent<Canvas> ().worldCamera = cam;
		StoryManager m = story.AddComponent<StoryManager> ();
		m.storyData = Resources.Load<StoryData> ("StoryData");
		// The whole story window is one button without a caption, so a tap anywhere on it calls
		// NextLine; the story text is added as its child next.
		m.storyWindow = TownButton (story, "btnStory", m, "NextLine", null, null, null);
		m.storyText = Engine.Child (m.storyWindow, "storyText").AddComponent<Text> ();
		m.storyWindow.SetActive (false);
		return story;
	}

	// the tutorial overlay: its own copies of the hub buttons, Mary, the pointer and the text box
	static void TownTutorialCanvas(TownUIManager ui)
	{
		GameObject obj = new GameObject ("TownTutorial");
		obj.tag = "TownTutorial";
		obj.AddComponent<Canvas> ();
		TownTutorial t = obj.AddComponent<TownTutorial> ();
		t.tutorialCamera = Engine.Asset ("TutorialCamera");
		t.tutorialCamera.tag = "TutorialCamera";
		// Depth 2 puts the tutorial camera above both the main camera at 1 and the story camera at
		// 0.
		t.tutorialCamera.AddComponent<Camera> ().depth = 2;
		// The tutorial opens the very same window prefab objects as the hub buttons, not copies of
		// its own.
		t.statusSetPref = ui.statusSetPref;
		t.advMapSetPref = ui.advMapSetPref;
		t.shopSetPref = ui.shopSetPref;
		t.zukanSetPref = ui.zukanSetPref;
		t.settingSetPref = ui.settingSetPref;

		t.front = TownImage (obj, "front");
		t.imgLilyMary = TownImage (obj, "imgLilyMary");
		t.mary = TownImage (obj, "mary");
		t.pointer = TownImage (obj, "pointer");
		Animator anim = t.pointer.AddComponent<Animator> ();
		// The pointer animator gets one 1-second clip for each of these seven trigger names and no
		// others.
		foreach (string trigger in new string[] { "Adv", "Map", "Shop", "Weapon", "Talisman", "Amulet", "Crystal" }) {
			anim.AddClip (trigger, 1f);
		}
		t.tutorialTextObj = TownImage (obj, "tutorialTextBox");
		t.tutorialText = Engine.Child (t.tutorialTextObj, "tutorialText").AddComponent<Text> ();
		// Two text-box sprites, at index 0 and index 1.
		t.tutorialTextSprite = new Sprite[] { new Sprite ("tutorial_textbox0"), new Sprite ("tutorial_textbox1") };

		t.btnTown = TownImage (obj, "tutorialTown");
		// These buttons target TownTutorial rather than TownUIManager, so presses during the
		// tutorial go through the tutorial's own methods.
		t.btnStatus = TownButton (obj, "tutorialBtnStatus", t, "SelectStatus", null, "ステータス", "Status");
		t.btnAdv = TownButton (obj, "tutorialBtnAdventure", t, "SelectAdventure", null, "ぼうけん", "Adventure");
		t.btnShop = TownButton (obj, "tutorialBtnShop", t, "SelectShop", null, "おみせ", "Shop");
		t.btnCollection = TownButton (obj, "tutorialBtnZukan", t, "SelectZukan", null, "ずかん", "Collection");
		t.btnSetting = TownButton (obj, "tutorialBtnSetting", t, "SelectSetting", null, "せってい", "Settings");
		// Next calls Tutorial3 on the tutorial object.
		t.btnNext = TownButton (obj, "tutorialBtnNext", t, "Tutorial3", null, "つぎへ", "Next");
		Engine.Child (obj, "TutorialFrontWindowPlace").tag = "TutorialFrontWindowPlace";
	}

	// the shop (tag "Shop"): four tabs, their plates in item order, the status line and Buy
	static GameObject TownShopPref()
	{
		GameObject shop = Engine.Asset ("ShopSet");
		shop.tag = "Shop";
		ShopWindow w = shop.AddComponent<ShopWindow> ();
		w.weaponData = Resources.Load<WeaponData> ("WeaponData");
		w.talismanData = Resources.Load<TalismanData> ("TalismanData");
		w.amuletData = Resources.Load<AmuletData> ("AmuletData");

		// Each of the three sub-windows is an asset object held by the shop, with its own script
		// and buttons; ChangeEquip gets the same three equipment data sets as the shop.
		w.errMsgWindow = Engine.Asset ("ShopErrMsgWindow");
		ShopErrMsgWindow err = w.errMsgWindow.AddComponent<ShopErrMsgWindow> ();
		err.msg = Engine.Child (w.errMsgWindow, "msg").AddComponent<Text> ();
		TownButton (w.errMsgWindow, "btnErrClose", err, "DestroyWindow", null, "とじる", "Close");

		w.changeEquip = Engine.Asset ("ChangeEquip");
		ShopChangeNewEquipment eq = w.changeEquip.AddComponent<ShopChangeNewEquipment> ();
		eq.weaponData = w.weaponData;
		eq.talismanData = w.talismanData;
		eq.amuletData = w.amuletData;
		TownText (w.changeEquip, "msg", "そうびしますか？", "Equip it now?");
		TownButton (w.changeEquip, "btnEquip", eq, "ChangeEquip", null, "はい", "Yes");
		TownButton (w.changeEquip, "btnEquipCancel", eq, "DestroyWindow", null, "いいえ", "No");

		w.confirmationWindow = Engine.Asset ("ShopConfirmationWindow");
		ShopConfirmationWindow conf = w.confirmationWindow.AddComponent<ShopConfirmationWindow> ();
		conf.msg = Engine.Child (w.confirmationWindow, "msg").AddComponent<Text> ();
		TownButton (w.confirmationWindow, "btnConfirmYes", conf, "SelectYes", null, "はい", "Yes");
		TownButton (w.confirmationWindow, "btnConfirmNo", conf, "DestroyWindow", null, "いいえ", "No");

		// Each tab passes its SHOP_TYPE as an int, so one SelectTab method serves all four tabs;
		// for example, the ring tab passes (int)SHOP_TYPE.AMUlET.
		w.weaponTab = TownButton (shop, "tabWeapon", w, "SelectTab", (int)ShopWindow.SHOP_TYPE.WEAPON, "ぶき", "Weapon");
		w.talismanTab = TownButton (shop, "tabTalisman", w, "SelectTab", (int)ShopWindow.SHOP_TYPE.TALISMAN, "おふだ", "Talisman");
		w.amuletTab = TownButton (shop, "tabAmulet", w, "SelectTab", (int)ShopWindow.SHOP_TYPE.AMUlET, "ゆびわ", "Ring");
		w.crystalTab = TownButton (shop, "tabCrystal", w, "SelectTab", (int)ShopWindow.SHOP_TYPE.CRYSTAL, "すいしょう", "Crystal");
		foreach (GameObject tab in new GameObject[] { w.weaponTab, w.talismanTab, w.amuletTab, w.crystalTab }) {
			// Every tab gets an Activebg image child.
			TownImage (tab, "Activebg");
		}

		// The same child object fills both the set field and the parent-object field.
		w.weaponSet = w.weaponParentObj = Engine.Child (shop, "weaponSet");
		// The plate counts are fixed at 12 weapons, 11 talismans and 4 amulets. The loop index
		// becomes the listener argument, so plate i selects item i.
		for (int i = 0; i < 12; i++) {
			TownPlate (w.weaponSet, "weapon", "weaponname" + i, "weaponprice" + i, "soldOutFilter", w, "SelectWeapon", i);
		}
		w.talismanSet = w.talismanParentObj = Engine.Child (shop, "talismanSet");
		for (int i = 0; i < 11; i++) {
			TownPlate (w.talismanSet, "talisman", "talismanname" + i, "talismanprice" + i, "soldOutFilter", w, "SelectTalisman", i);
		}
		w.amuletSet = w.amuletParentObj = Engine.Child (shop, "amuletSet");
		for (int i = 0; i < 4; i++) {
			// Amulet filters are numbered soldOutFilter0 to soldOutFilter3, while weapon and
			// talisman plates all share the plain name soldOutFilter.
			TownPlate (w.amuletSet, "amulet", "amuletname" + i, "amuletprice" + i, "soldOutFilter" + i, w, "SelectAmulet", i);
		}
		// plate 0 is the daily movie; plates 1..6 trade crystals for gold
		w.crystalSet = w.crystalParentObj = Engine.Child (shop, "crystalSet");
		// The daily button passes 0 to SelectCrystal.
		w.btnDailyReward = TownButton (w.crystalSet, "btnDailyReward", w, "SelectCrystal", 0, "まいにち1回 無料", "Free once a day");
		string[] packs = { "1 ⇒ 10,000 G", "8 ⇒ 100,000 G", "50 ⇒ 1,000,000 G", "200 ⇒ 10,000,000 G", "600 ⇒ 100,000,000 G", "1,200 ⇒ 1,000,000,000 G" };
		for (int i = 1; i <= 6; i++) {
			// The pack buttons pass 1 to 6, and packs[i - 1] supplies the label, so crystal1 shows
			// the first pack and crystal6 the last.
			Engine.Child (TownButton (w.crystalSet, "crystal" + i, w, "SelectCrystal", i, null, null), "Text").AddComponent<Text> ().text = packs [i - 1];
		}

		w.lblStatus = Engine.Child (shop, "lblStatus").AddComponent<Text> ();
		// Buy has no fixed caption; its txtBuy text is kept in txtBuyButton for the shop to write.
		GameObject buy = TownButton (shop, "btnBuy", w, "SelectBuy", null, null, null);
		w.txtBuyButton = Engine.Child (buy, "txtBuy").AddComponent<Text> ();
		TownButton (shop, "btnShopClose", w, "DestroyWindow", null, "まちへ", "Town");
		return shop;
	}

	// a shop plate: the name (tapped to select), the price and its sold-out filter
	static void TownPlate(GameObject set, string plate, string nameText, string priceText, string filter, ShopWindow w, string method, int no)
	{
		GameObject p = TownImage (set, plate);
		// The name text carries the Button, so tapping the name calls the given method with the
		// plate number.
		GameObject n = Engine.Child (p, nameText);
		n.AddComponent<Text> ();
		n.AddComponent<Button> ().onClick.AddPersistent (w, method, no);
		Engine.Child (p, priceText).AddComponent<Text> ();
		// The sold-out filter starts inactive.
		TownImage (p, filter).SetActive (false);
	}

	// the collection book: ten slots, each with its masked icon
	static GameObject TownZukanPref()
	{
		GameObject pref = Engine.Asset ("ZukanSet");
		ZukanManager z = pref.AddComponent<ZukanManager> ();
		TownText (pref, "title", "ずかん", "Collection");
		// Exactly ten slots, and slot i is stored at collectionPref[i].
		z.collectionPref = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			GameObject slot = TownImage (pref, "collection" + i);
			Engine.Child (slot, "ItemName").AddComponent<Text> ();
			Engine.Child (slot, "Number").AddComponent<Text> ();
			Engine.Child (slot, "EffectDisplay").AddComponent<Text> ();
			// Secret is an image inside IconPlace, which is an image inside the slot.
			TownImage (TownImage (slot, "IconPlace"), "Secret");
			z.collectionPref [i] = slot;
		}
		TownButton (pref, "btnZukanClose", z, "DestroyWindow", null, "とじる", "Close");
		return pref;
	}

	// the setting window, holding the debug menu (opened by its debug button) and its sub-windows
	static GameObject TownSettingPref()
	{
		GameObject pref = TownWindow ("SettingSet", "せってい", "Settings");
		// The debug window is an image inside the settings prefab, not a separate asset, and
		// LilyDebug holds its sub-window assets.
		GameObject debug = TownImage (pref, "DebugWindow");
		LilyDebug d = debug.AddComponent<LilyDebug> ();
		d.storyFlgWindow = TownWindow ("StoryFlgWindow", "ストーリーフラグ", "Story flags");
		d.clearStageFlgWindow = TownWindow ("ClearStageFlgWindow", "クリアステージフラグ", "Cleared stages");
		d.op_edWindow = TownWindow ("OpEdWindow", "OP・ED", "Opening / Ending");
		// The reset window has its own GameDataAllReset script: Yes calls ResetAll on it and No
		// calls DestroyObj on it.
		d.allResetWindow = Engine.Asset ("AllResetWindow");
		GameDataAllReset reset = d.allResetWindow.AddComponent<GameDataAllReset> ();
		TownText (d.allResetWindow, "msg", "すべてのデータを消しますか？", "Erase all data?");
		TownButton (d.allResetWindow, "btnResetYes", reset, "ResetAll", null, "はい", "Yes");
		TownButton (d.allResetWindow, "btnResetNo", reset, "DestroyObj", null, "いいえ", "No");

		TownButton (debug, "btnGetGold", d, "SelectGetGold", null, "+100,000 G", "+100,000 G");
		TownButton (debug, "btnGetExp", d, "SelectGetExp", null, "+100,000 EXP", "+100,000 EXP");
		TownButton (debug, "btnStoryFlg", d, "CallStoryFlgWindow", null, "ストーリーフラグ", "Story flags");
		TownButton (debug, "btnClearStageFlg", d, "CallClearStageFlgWindow", null, "クリアステージフラグ", "Cleared stages");
		TownButton (debug, "btnAllReset", d, "CallAllResetWindow", null, "オールリセット", "Reset all");
		TownButton (debug, "btnOpEd", d, "CallOpEdWindow", null, "OP・ED", "Opening / Ending");
		TownButton (debug, "btnDataSave", d, "GameDataSave", null, "セーブ", "Save");
		TownButton (debug, "btnDebugClose", d, "DestroyWindow", null, "とじる", "Close");
		// The debug window starts inactive; the button below calls GameObject.SetActive(true) on
		// it directly, with no script in between.
		debug.SetActive (false);
		TownButton (pref, "btnDebug", debug, "SetActive", true, "デバッグ", "Debug");
		return pref;
	}

	// a window with no script of its own: a title and a close button
	static GameObject TownWindow(string name, string ja, string en)
	{
		GameObject pref = Engine.Asset (name);
		PopUpWindowBase w = pref.AddComponent<PopUpWindowBase> ();
		pref.AddComponent<Image> ().sprite = new Sprite (name);
		TownText (pref, "title", ja, en);
		// The close button's name comes from the window name, for example "btnStatusSetClose".
		TownButton (pref, "btn" + name + "Close", w, "DestroyWindow", null, "とじる", "Close");
		return pref;
	}

	// a button wired as the scene would; its caption (if any) is a localized label
	static GameObject TownButton(GameObject parent, string name, Object target, string method, object arg, string ja, string en)
	{
		GameObject b = TownImage (parent, name);
		// arg is passed to the listener as given, null included.
		b.AddComponent<Button> ().onClick.AddPersistent (target, method, arg);
		// A null Japanese caption skips the label entirely, as for the story window and Buy, and
		// en is then unused.
		if (ja != null) {
			TownText (b, "Text", ja, en);
		}
		return b;
	}

	// a fixed label: Japanese as authored, English through TextLocalizer
	static Text TownText(GameObject parent, string name, string ja, string en)
	{
		return Localized (Engine.Child (parent, name).AddComponent<Text> (), ja, en);
	}

	static Text Localized(Text t, string ja, string en)
	{
		// The text field holds the Japanese string as written, while the TextLocalizer on the same
		// object keeps the English one.
		t.text = ja;
		t.gameObject.AddComponent<TextLocalizer> ().englishText = en;
		return t;
	}

	static GameObject TownImage(GameObject parent, string name)
	{
		GameObject obj = Engine.Child (parent, name);
		// Each sprite is named after its object, so Show prints lines such as "btnShop: image
		// btnShop".
		obj.AddComponent<Image> ().sprite = new Sprite (name);
		return obj;
	}
}
