using System.Linq;
using UnityEngine;
using Xunit;

// After the floor — Result, GameOver, Continue and the rewarded movie, in the Battle scene
public class AfterFloorTests
{
	// Random seeds for Result.Start: the first draw decides the bonus offer (seed 1: 24, none; seed 16: 8, offered),
	// then one draw per item (seed 1: A A B B)
	const int NoOffer = 1, Offer = 16;

	// stage 2-1 started with the "tap to start" window (GameData stays across the reload); level 1, no exp, no gold
	static GameData Battle(string lang = "en")
	{
		Game.Start("Battle", lang);
		GameData data = Game.Get<GameData>("GameData");
		data.battleStage = 1;
		data.battleFloor = 0;
		(data.lv, data.exp, data.nextLv, data.gold, data.totalGold) = (1, 0, 100000, 0, 0);
		Engine.LoadScene("Battle");
		Game.Wait(0.1f);
		Game.Tap("Waiting");
		Game.Wait(1.1f);
		return data;
	}

	// clears the floor; when the Result window appears (its Start not yet run) sets the player's hp out of 100 and the seed
	static Result Clear(int exp, int gold, int items, int combo, int hp, int seed)
	{
		BattleManager bm = Game.Get<BattleManager>("BattleManager");
		bm.getExp = exp;
		bm.getGold = gold;
		bm.getItem = items;
		bm.maxcombo = combo;
		bm.comboBonusNumber = 20;
		bm.ClearAction();
		for (int i = 0; i < 300 && Game.Get<Result>("Result") == null; i++)
		{
			Engine.Step();
		}
		CharaManager player = Game.Get<CharaManager>("Player");
		player.maxHp = 100;
		player.hp = hp;
		UnityEngine.Random.InitState(seed);
		Engine.Step();
		return Game.Get<Result>("Result");
	}

	static System.Collections.Generic.IEnumerable<GameObject> LevelUpEffects() => Engine.Objects.Where(g => g.name == "LevelUpAction(Clone)");

	static (string, string, string) StatusBar() => (Text("txtLv"), Text("txtExp"), Text("txtGold"));

	static string Text(string name) => Game.Find(name).GetComponent<UnityEngine.UI.Text>().text;

	[Fact]
	public void AClearedFloorRanksPaysLevelsUpRollsItemsSavesAndNextGoesToTheNextFloor()
	{
		GameData data = Battle();
		(data.exp, data.nextLv, data.gold, data.totalGold) = (10, 10, 5, 5);
		Result result = Clear(exp: 100, gold: 40, items: 4, combo: 3, hp: 100, seed: NoOffer);

		// hp 100% is rank A: x2
		Assert.Equal((int)Result.REMAINING_HP_RANK.A, result.stageRank);
		Assert.Equal(210, data.exp);
		Assert.Equal(85, data.gold);
		Assert.Equal(85L, data.totalGold);
		int lv = 1, next = 10;
		while (210 >= next)
		{
			lv++;
			next += ExperienceTable.EXP_TABLE[lv];
		}
		Assert.True(lv > 2);
		Assert.Equal(lv, data.lv);
		Assert.Equal(next, data.nextLv);
		Assert.Equal(100 + 5 * (lv - 1), data.maxHp);
		// stage 1: HP crystal and item-drop charm, half and half by the draws
		Assert.Equal(2, data.collectionHp);
		Assert.Equal(2, data.collectionItem);
		Assert.Equal(3, data.eachStageRank[1, 0]);
		Assert.Equal(3, data.maxCombo);

		// the count-up ends on the same figures, the status bar's level rolled up with one level-up effect, then the buttons come
		var effects = new System.Collections.Generic.HashSet<GameObject>();
		for (int i = 0; i < 360; i++)
		{
			Engine.Step();
			effects.UnionWith(LevelUpEffects());
		}
		Assert.Single(effects);
		Assert.Equal(("Lv " + lv, "210 / " + next.ToString("n0"), "85 G"), StatusBar());
		Assert.Equal("100%：", result.hpPercent.text);
		Assert.Equal("200", result.bonusExpDisplay.text);
		Assert.Equal("80", result.bonusGoldDisplay.text);
		Assert.Equal("x2", result.getItemNumber0.text);
		Assert.Equal("x2", result.getItemNumber1.text);
		Assert.True(result.stageRankDisplay[2].activeSelf);
		Game.Tap("ResultNext");
		Game.Wait(0.1f);
		Assert.Equal("Battle", Engine.SceneName);
		Assert.Equal(1, Game.Get<GameData>("GameData").battleFloor);
		Assert.Equal("STAGE 2-2", Game.Find("stageText").GetComponent<UnityEngine.UI.Text>().text);

		// what Result saved is there after a restart
		Game.Start("Battle", saveFolder: Game.SaveFolder);
		GameData saved = Game.Get<GameData>("GameData");
		Assert.Equal((210, lv, 85, 2, 2, 3), (saved.exp, saved.lv, saved.gold, saved.collectionHp, saved.collectionItem, saved.eachStageRank[1, 0]));
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(80, 0, 2f)]    // hp 80%: A
	[InlineData(79, 0, 1.5f)]  // hp 79%: B
	[InlineData(50, 0, 1.5f)]  // hp 50%: B
	[InlineData(49, 30, 2f)]   // combo 1.5 x 20: A beats hp C
	[InlineData(49, 29, 1.5f)] // combo 20..29: B
	[InlineData(49, 19, 1f)]   // both C
	public void TheRankIsTheBetterOfRemainingHpAndComboAndScalesExpAndGold(int hp, int combo, float power)
	{
		GameData data = Battle();
		Result result = Clear(exp: 101, gold: 11, items: 0, combo: combo, hp: hp, seed: NoOffer);

		Assert.Equal(power, result.displayRankPower);
		Assert.Equal(Mathf.FloorToInt(101 * power), data.exp);
		Assert.Equal(Mathf.FloorToInt(11 * power), data.gold);
	}

	[Fact]
	public void ATapSkipsTheCountUpToTheFinalFiguresAndTownGoesToTown()
	{
		GameData data = Battle();
		(data.exp, data.nextLv) = (90, 100);
		Result result = Clear(exp: 100, gold: 40, items: 1, combo: 25, hp: 60, seed: NoOffer);
		// skipped once the exp count has passed the next level: its effect is not shown again
		for (int i = 0; i < 360 && !LevelUpEffects().Any(); i++)
		{
			Engine.Step();
		}
		Assert.Equal("Lv 2", Text("txtLv"));
		Assert.NotEqual("150", result.bonusExpDisplay.text);

		Engine.TouchDown(100, 100);
		Engine.Step();
		Engine.TouchUp();
		Assert.Single(LevelUpEffects());
		Assert.Equal(("Lv 2", "240 / 300", "60 G"), StatusBar());
		Assert.Equal("60%：", result.hpPercent.text);
		Assert.Equal("25：", result.maxComboDisplay.text);
		Assert.Equal("150", result.bonusExpDisplay.text);
		Assert.Equal("60", result.bonusGoldDisplay.text);
		Assert.Equal("1.5", result.stageRankBonusPowerDisplay.GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(result.stageRankDisplay[1].activeSelf);
		Assert.False(result.stageRankDisplay[2].activeSelf);
		Assert.Equal("x1", result.getItemNumber0.text);
		Assert.True(result.btnItemEffect0.activeSelf);

		// the item's detail window, then the buttons after their half second
		Game.Tap("ItemEffect0");
		Game.Wait(0.1f);
		Assert.Equal(Constant.COLLECTION_BUFF_HP_NAME, Game.Find("ItemName").GetComponent<UnityEngine.UI.Text>().text);
		Game.Tap("ItemEffectClose");
		Game.Wait(0.6f);
		Assert.Null(Game.Find("ItemName"));
		Game.Tap("ResultTown");
		Game.Wait(0.1f);
		Assert.Equal("Town", Engine.SceneName);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData("en", "Watch the video and get the Mary bonus?", "MARY\r\nBONUS")]
	[InlineData("ja", "動画を見てマリーボーナスをもらう？", "マリー\r\nボーナス")]
	public void YesOnTheRewardPromptAddsTheBonusThroughTheMovieCallbackAndRetryReplaysTheFloor(string lang, string prompt, string maryBonus)
	{
		GameData data = Battle(lang);
		Result result = Clear(exp: 100, gold: 40, items: 0, combo: 0, hp: 100, seed: Offer);
		Game.Wait(12f);
		Assert.Equal(200, data.exp);
		Assert.Equal(prompt, Game.Find("RewardText").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Null(Game.Find("ResultNext"));

		Game.Tap("RewardYes");
		Assert.Equal(1, Game.Get<AdfurikunMovieRewardUtility>("MovieReward").playCount);
		// rank A x REWARD_POWER 5: 100 x 10, of which 200 was already given
		Assert.Equal(1000, data.exp);
		Assert.Equal(400, data.gold);
		Game.Wait(2.5f);
		Assert.Null(Game.Find("RewardYes"));
		Assert.Equal("1000", result.bonusExpDisplay.text);
		Assert.Equal("400", result.bonusGoldDisplay.text);
		Assert.Equal("10.0", result.rankPowerDisplay1.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(maryBonus, result.rankBonusTextDisplay1.text);

		Game.Tap("ResultRetry");
		Game.Wait(0.1f);
		Assert.Equal("Battle", Engine.SceneName);
		Assert.Equal(0, Game.Get<GameData>("GameData").battleFloor);
		Assert.Empty(Engine.errors);
	}

	// the player's hp to 0; the game over window's buttons work after the 3 s + 1 s fade-in
	static GameOver Die()
	{
		CharaManager player = Game.Get<CharaManager>("Player");
		// an enemy's hit just before locks out hits for 0.5 s
		for (int i = 0; i < 30 && player.hp > 0; i++)
		{
			player.Damage(player.hp, Vector3.zero);
			Engine.Step();
		}
		Assert.NotNull(GameObject.FindGameObjectWithTag("GameOverCanvas"));
		Assert.False(Engine.Tap("GameOverContinue"));
		Game.Wait(6f);
		return Game.Get<GameOver>("GameOver");
	}

	static void AssertRevived()
	{
		Game.Wait(1f);
		CharaManager player = Game.Get<CharaManager>("Player");
		BattleManager bm = Game.Get<BattleManager>("BattleManager");
		Assert.Null(GameObject.FindGameObjectWithTag("GameOverCanvas"));
		Assert.Equal(BattleManager.GAME_STATUS.PLAYING, bm.game_status);
		Assert.True(bm.continueFlg);
		Assert.Equal(player.maxHp, player.hp);
		Assert.True(player.continueInvincibleFlg);
		Game.Wait(3f);
		Assert.False(player.continueInvincibleFlg);
	}

	[Fact]
	public void DeathOpensTheGameOverWindowAndTheFirstContinueIsByMovieTheNextByFiveCrystals()
	{
		Battle();
		GameOver gameOver = Die();
		Assert.Equal(1f, gameOver.imgGameOver.color.a);
		Assert.Equal("Watch the video and continue", gameOver.txtContinue.text);
		Assert.Equal(("Retry", "Town"), (gameOver.txtRetry.text, gameOver.txtTown.text));
		Game.Tap("GameOverContinue");
		Game.Wait(0.1f);
		Game.Tap("ContinueYes");
		Assert.Equal(1, Game.Get<AdfurikunMovieRewardUtility>("MovieReward").playCount);
		AssertRevived();

		AppC.ItemStore.AddItemCount("crystal", 7);
		gameOver = Die();
		Assert.Equal("Use crystals and continue", gameOver.txtContinue.text);
		Game.Tap("GameOverContinue");
		Game.Wait(0.1f);
		Assert.Equal("Use 5 crystals and continue?", Game.Find("ContinueText").GetComponent<UnityEngine.UI.Text>().text);
		Game.Tap("ContinueYes");
		Assert.Equal(2, AppC.ItemStore.GetItemCount("crystal"));
		AssertRevived();
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TooFewCrystalsOpenTheErrorWhoseStoreSellsNothingAndWhoseMessageBoxRestoresTheTimeScale()
	{
		Battle();
		Game.Get<BattleManager>("BattleManager").continueFlg = true;
		AppC.ItemStore.AddItemCount("crystal", 3);
		Die();
		Game.Tap("GameOverContinue");
		Game.Wait(0.1f);
		Game.Tap("ContinueYes");
		Game.Wait(0.1f);
		Assert.Equal(3, AppC.ItemStore.GetItemCount("crystal"));
		Assert.NotNull(Game.Find("ErrMsgText"));

		Game.Tap("ErrMsgStore");
		Game.Wait(0.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(3, AppC.ItemStore.GetItemCount("crystal"));
		Assert.Null(Game.Find("ErrMsgText"));
		Assert.Equal(Constant.ITEM_STORE_MSG_EN, Game.Find("ItemStoreMsgText").GetComponent<UnityEngine.UI.Text>().text);
		Game.Tap("ItemStoreMsgClose");
		Game.Wait(0.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Game.Find("ItemStoreMsgText"));

		// with the crystals the game itself gives (the daily movie reward adds 5), the still open window continues
		AppC.ItemStore.AddItemCount("crystal", Constant.CRYSTAL_REQUIRED_NUMBER);
		Game.Tap("ContinueYes");
		Assert.Equal(3, AppC.ItemStore.GetItemCount("crystal"));
		AssertRevived();
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RetryAndTownOnTheGameOverWindowLoadTheirScenes()
	{
		Battle("ja");
		GameOver gameOver = Die();
		Assert.Equal(("リトライ", "街に戻る"), (gameOver.txtRetry.text, gameOver.txtTown.text));
		Game.Tap("GameOverRetry");
		Game.Wait(0.1f);
		Assert.Equal("Battle", Engine.SceneName);
		Assert.Null(GameObject.FindGameObjectWithTag("GameOverCanvas"));
		Game.Tap("Waiting");
		Game.Wait(1.1f);
		Die();
		Game.Tap("GameOverTown");
		Game.Wait(0.1f);
		Assert.Equal("Town", Engine.SceneName);
		Assert.Empty(Engine.errors);
	}

	// with the giant ring equipped but never used, death leaves sp as it was
	[Fact]
	public void DeathWithTheGiantRingUnusedLeavesSpAsItWas()
	{
		Battle().equipAmuletType = "D";
		Engine.LoadScene("Battle");
		Game.Wait(0.1f);
		Game.Tap("Waiting");
		Game.Wait(1.1f);
		CharaManager player = Game.Get<CharaManager>("Player");
		int sp = player.sp;
		Die();
		Assert.Equal(sp, player.sp);
	}
}
