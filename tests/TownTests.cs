/*
 * Drives the Town scene through the Game and Engine helpers. It checks the shop, equip popup,
 * collection window, story, tutorial, share and level-up behaviour against GameData and on-screen
 * text. Most tests begin with Town, which loads the scene, passes the story and writes gold
 * straight into the scene's GameData, so later asserts read that same object. Game.Wait gives
 * coroutines and UI time to run before a check. Engine.errors being empty confirms that a tap
 * meant to do nothing raised nothing.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownTests
{
	// Town with story 0 tapped through (the tutorial overlay is left as the flags give it) and the given gold
	static GameData Town(int gold, string save = null)
	{
		Game.Start("Town", saveFolder: save);
		Game.Wait(0.1f);
		// The loop stops once Engine.Tap returns false, so it passes a story of any length without
		// knowing its line count.
		while (Engine.Tap("btnStory")) { }
		GameData data = Game.Get<GameData>("GameData");
		// Gold is written after the scene has loaded, so it replaces whatever the load set.
		data.gold = gold;
		return data;
	}

	static string TextOf(string name) => Game.Find(name).GetComponent<Text>().text;

	/// <summary>
	/// Taps btnShop first, then each name in order, so callers chain tab, item and buy taps.
	/// </summary>
	static void OpenShop(params string[] taps)
	{
		Game.Tap("btnShop");
		foreach (string tap in taps)
			Game.Tap(tap);
	}

	[Fact]
	public void BuyingAWeaponTakesItsPriceAndMarksItSoldAndASecondBuyDoesNothing()
	{
		GameData data = Town(5000);
		OpenShop("weaponname0", "btnBuy");

		// 5000 - 4000 means weapon 0 costs 1000; the asserts show that weaponname0 maps to
		// weaponSoldFlg index 1.
		Assert.Equal(4000, data.gold);
		Game.Wait(0.04f);
		Assert.Equal("4,000 G", TextOf("txtGold"));  // the status bar follows within a frame
		Assert.True(data.weaponSoldFlg[1]);
		Assert.True(Game.Find("weaponname0").transform.parent.Find("soldOutFilter").gameObject.activeSelf);
		Assert.NotNull(Game.Find("ChangeEquip(Clone)"));

		// The weapon is now sold, so this buy leaves gold at 4000 and logs no error.
		Game.Tap("btnBuy");
		Assert.Equal(4000, data.gold);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TooLittleGoldOpensTheErrorPopupAndBuysNothing()
	{
		// 999 is one short of the 1000 price, so the buy fails at the gold check.
		GameData data = Town(999);
		OpenShop("weaponname0", "btnBuy");
		Game.Wait(0.1f);

		Assert.Equal(Constant.SHOP_ERR_MSG_NOMONEY_EN, Game.Find("ShopErrMsgWindow").transform.Find("msg").GetComponent<Text>().text);
		Assert.Equal(999, data.gold);
		Assert.False(data.weaponSoldFlg[1]);
		Game.Tap("btnErrClose");
		Game.Wait(0.1f);
		Assert.Null(Game.Find("ShopErrMsgWindow"));
	}

	[Fact]
	public void BuyingARingLevelRaisesTheEquippedRingsOptions()
	{
		GameData data = Town(100000);
		OpenShop("tabAmulet", "amuletname0", "btnBuy");

		// 100000 - 95000 means the first ring level costs 5000 and moves the ring to level 2.
		Assert.Equal(95000, data.gold);
		Assert.Equal(2, data.equipAmuletLv);
		Assert.Equal((2, 1), (data.equipAmuletOption1, data.equipAmuletOption2));
		Assert.Null(Game.Find("ChangeEquip(Clone)"));  // the equipped ring: nothing to offer
	}

	[Fact]
	public void TheLastRingLevelIsSavedAndAFullRingCanStillBeSelected()
	{
		string save = Directory.CreateTempSubdirectory().FullName;
		GameData data = Town(1000000, save);
		// Four buys take the ring to level 5 for 405000 in total.
		OpenShop("tabAmulet", "amuletname0", "btnBuy", "btnBuy", "btnBuy", "btnBuy");

		Assert.Equal(1000000 - 405000, data.gold);
		Assert.Equal((5, 3, 3), (data.equipAmuletLv, data.equipAmuletOption1, data.equipAmuletOption2));
		Assert.NotNull(Game.Find("soldOutFilter0"));
		Assert.Equal(Constant.SHOP_STATUS_MSG_RUBY_AMULET_EN, TextOf("lblStatus"));  // nothing more rises

		// Once the ring is full, selecting it and buying again leaves gold at 595000 (1000000 -
		// 405000) without errors.
		Game.Tap("amuletname0");
		Game.Tap("btnBuy");
		Assert.Equal(595000, data.gold);
		Assert.Empty(Engine.errors);

		// Restarting on the same temporary folder reloads the saved data, which must carry the [0,
		// 4] step-up flag.
		Game.Start("Town", saveFolder: save);
		Assert.True(Game.Get<GameData>("GameData").amuletStepUpFlg[0, 4]);
	}

	[Fact]
	public void TheEnglishDiamondRingLineIsInEnglish()
	{
		Town(0);
		OpenShop("tabAmulet", "amuletname3");
		Assert.Equal(Constant.SHOP_STATUS_MSG_DIAMOND_AMULET_EN + Constant.SHOP_STATUS_MSG_SIZE_EN, TextOf("lblStatus"));
	}

	[Fact]
	public void BuyOnATabWithNothingSelectedThereDoesNothing()
	{
		GameData data = Town(1000000);
		OpenShop("weaponname0");
		// Only the weapon tab has a selection, so btnBuy on each of the other tabs must change
		// neither gold nor the sold flag.
		foreach (string tab in new[] { "tabTalisman", "tabAmulet", "tabCrystal" })
		{
			Game.Tap(tab);
			Game.Tap("btnBuy");
		}
		Assert.Equal(1000000, data.gold);
		Assert.False(data.weaponSoldFlg[1]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void APackPastTheGoldLimitAsksFirstAndYesBuysItUpToTheLimit()
	{
		GameData data = Town(0);
		// Claims the daily reward, which must bring the crystal count to exactly
		// CRYSTAL_REQUIRED_NUMBER.
		OpenShop("tabCrystal", "btnDailyReward", "btnBuy");  // the daily movie's crystals
		Game.Wait(0.1f);
		int crystals = AppC.ItemStore.GetItemCount("crystal");
		Assert.Equal(Constant.CRYSTAL_REQUIRED_NUMBER, crystals);

		// Gold sits 5000 under the limit, so the crystal1 pack overshoots it and the confirmation
		// window opens instead of a purchase.
		data.gold = Constant.LIMIT_GOLD - 5000;
		Game.Tap("crystal1");
		Game.Tap("btnBuy");
		Game.Wait(0.1f);
		Assert.Equal(Constant.SHOP_CONFIRMATION_MSG_EN, Game.Find("ShopConfirmationWindow(Clone)").transform.Find("msg").GetComponent<Text>().text);
		Game.Tap("btnConfirmNo");
		Game.Wait(0.1f);
		Assert.Null(Game.Find("ShopConfirmationWindow(Clone)"));
		Assert.Equal(Constant.LIMIT_GOLD - 5000, data.gold);

		Game.Tap("btnBuy");
		Game.Tap("btnConfirmYes");
		// Yes clamps gold to LIMIT_GOLD and spends one crystal.
		Assert.Equal(Constant.LIMIT_GOLD, data.gold);
		Assert.Equal(crystals - 1, AppC.ItemStore.GetItemCount("crystal"));
		Assert.Equal((crystals - 1).ToString(), TextOf("txtCrystal"));
		Assert.False(Game.Find("ShopSet").GetComponent<ShopWindow>().goldCounterStopFlg);
	}

	[Fact]
	public void EquippingThroughTheEquipPopupChangesAtk()
	{
		GameData data = Town(5000);
		OpenShop("weaponname0", "btnBuy");
		Game.Wait(0.1f);
		// btnEquip sits on the ChangeEquip popup that the purchase opened.
		Game.Tap("btnEquip");

		Assert.Equal(1, data.strength);
		Assert.Equal(157, data.atk);  // weapon 1's 150, +5% per strength point, floored
		Assert.Equal(150, data.weaponDamage);
		Assert.Equal("Weapon 1", TextOf("txtWeapon"));
		Game.Wait(0.1f);
		Assert.Null(Game.Find("ChangeEquip(Clone)"));
	}

	[Fact]
	public void TheCollectionWindowShowsTheCountsAndMasksWhatIsNotFound()
	{
		GameData data = Town(0);
		// Set before the window opens so that collection0 shows ×3; collection1's count is left as
		// loaded.
		data.collectionHp = 3;
		Game.Tap("btnZukan");
		Game.Wait(0.1f);

		Transform found = Game.Find("collection0").transform, missing = Game.Find("collection1").transform;
		Assert.Equal("×3", found.Find("Number").GetComponent<Text>().text);
		Assert.False(found.Find("IconPlace/Secret").gameObject.activeSelf);
		Assert.Equal("", missing.Find("Number").GetComponent<Text>().text);
		Assert.True(missing.Find("IconPlace/Secret").gameObject.activeSelf);
	}

	[Fact]
	public void StoryZeroPlaysOnceAndBlocksTheTownButtonsWhileItRuns()
	{
		// A fresh folder means the story has not been seen yet, so it plays on load.
		string save = Directory.CreateTempSubdirectory().FullName;
		Game.Start("Town", saveFolder: save);
		Game.Wait(0.1f);
		var lines = Resources.Load<StoryData>("StoryData").sheets[0].list;
		Camera main = Game.Find("Main Camera").GetComponent<Camera>();

		Assert.Equal(lines[0].Text_en, TextOf("storyText"));
		// The camera depth is -5 while the story runs and 1 after it ends, and the shop tap is
		// ignored until then.
		Assert.Equal(-5f, main.depth);
		Game.Tap("btnShop");
		Assert.Null(Game.Find("ShopSet"));
		for (int i = 1; i < lines.Count; i++)
		{
			Game.Tap("btnStory");
			Assert.Equal(lines[i].Text_en, TextOf("storyText"));
		}
		Game.Tap("btnStory");
		Assert.Null(Game.Find("btnStory"));
		Assert.Equal(1f, main.depth);
		Game.Tap("btnShop");
		Assert.NotNull(Game.Find("ShopSet"));

		// A restart on the same save skips the story and leaves storyFlg false.
		Game.Start("Town", saveFolder: save);
		Game.Wait(0.1f);
		Assert.Null(Game.Find("btnStory"));
		Assert.False(Game.Find("TownCanvas").GetComponent<TownUIManager>().storyFlg);
	}

	[Fact]
	public void TheTownTutorialShowsTheStepTutorialFlgGives()
	{
		GameData data = Town(0);
		Assert.Equal(Constant.TUTORIAL0_TEXT_EN, TextOf("tutorialText"));
		Assert.NotNull(Game.Find("tutorialBtnAdventure"));
		Assert.Null(Game.Find("tutorialBtnShop"));

		// Flags 0 and 1 set, the reload opens the tutorial at step 2's text.
		data.tutorialFlg[0] = data.tutorialFlg[1] = true;
		Engine.LoadScene("Town");
		Game.Wait(0.1f);
		Assert.Equal(Constant.TUTORIAL2_TEXT_EN, TextOf("tutorialText"));
		Game.Tap("tutorialBtnShop");
		Assert.Equal(Constant.TUTORIAL3_TEXT_EN, TextOf("tutorialText"));
		// Four Next taps end the overlay and set tutorialFlg[2], so the next reload shows no
		// tutorial.
		for (int i = 0; i < 4; i++)
			Game.Tap("tutorialBtnNext");
		Assert.Null(Game.Find("TownTutorial"));
		Assert.True(data.tutorialFlg[2]);

		Engine.LoadScene("Town");
		Game.Wait(0.1f);
		Assert.Null(Game.Find("TownTutorial"));
	}

	[Fact]
	public void ShareHandsSocialConnectorOneOfTheFiveMessagesAndTheScreenshotsPath()
	{
		Town(0);
		// Snapshot before sharing: at 0.3 s the screenshot's half second has not passed, and by
		// 0.6 s one share must have happened.
		int shares = SocialConnector.ShareCount;
		Game.Tap("btnShare");
		Game.Wait(0.3f);
		Assert.Equal(shares, SocialConnector.ShareCount);  // after the screenshot's half second
		Game.Wait(0.3f);

		// Reads the private shareMsgs field by reflection so the shared text can be matched
		// against it.
		var msgs = (string[])typeof(TownUIManager).GetField("shareMsgs", BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue(Game.Find("TownCanvas").GetComponent<TownUIManager>());
		Assert.Equal(5, msgs.Length);
		Assert.Equal(shares + 1, SocialConnector.ShareCount);
		Assert.Contains(SocialConnector.LastText, msgs);
		Assert.Equal(Application.persistentDataPath + "/image.png", SocialConnector.LastImagePath);
	}

	[Fact]
	public void TheLevelUpEffectShowsOnlyWhenTheLevelPassedTheSnapshot()
	{
		GameData data = Town(0);
		BaseStatus status = Game.Get<BaseStatus>("BaseStatus");
		// With the snapshot equal to the current level no effect appears; after lv++ it appears
		// under LevelUpPlace and is gone within 1.5 s.
		status.gameClearLv = data.lv;
		status.LevelUpDisplayAction();
		Game.Wait(0.1f);
		Assert.Null(Game.Find("LevelUpAction(Clone)"));

		data.lv++;
		status.LevelUpDisplayAction();
		Game.Wait(0.1f);
		Assert.Equal("LevelUpPlace", Game.Find("LevelUpAction(Clone)").transform.parent.name);
		Game.Wait(1.5f);
		Assert.Null(Game.Find("LevelUpAction(Clone)"));
	}
}
