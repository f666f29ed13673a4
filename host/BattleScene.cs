/*
 * Builds the battle scene in code: cameras, a full-screen touchpad, four walls, the player with
 * its attacks and shield, the UI canvas with its pause window, the tap-to-start window, and a
 * BattleManager that holds every enemy, boss, floor-clear and game-over prefab. Battle is the
 * entry point and calls the other builders in an order that matters: BattlePlayer must run before
 * BattleCanvas, because the canvas is handed the player's shield. One damage-number prefab is
 * shared by the player and by every small and middle enemy. BattleTag, BattleLabel and BattleImage
 * are the small helpers the other builders chain on.
 */
using UnityEngine;
using UnityEngine.UI;

// Battle: what the battle scene file and its window and player prefabs would hold.
static partial class Scenes
{
	public static void Battle()
	{
		// started here directly (--scene Battle): the town would have made these
		if (!GameObject.FindGameObjectWithTag ("GameData")) {
			Object.Instantiate (GameDataPref ());
		}
		// Like the GameData check above, this adds a sound player only when none tagged
		// SoundManager exists yet.
		KeepSoundManager ();

		GameObject camera = BattleTag (new GameObject ("MainCamera"), "MainCamera");
		// Depth 1 orders the main camera relative to the pad camera, which keeps its default
		// depth.
		camera.AddComponent<Camera> ().depth = 1;

		// the touchpad (whole screen) that CharaManager reads through CnInputManager
		GameObject padCamera = new GameObject ("CNControlCamera");
		padCamera.AddComponent<Camera> ();
		// The touchpad is a child of the pad camera and is passed into BattlePlayer as the
		// player's MovementJoystick.
		CNTouchpad pad = Engine.Child (padCamera, "CNTouchpad").AddComponent<CNTouchpad> ();

		BattleTag (new GameObject ("MobPlace"), "MobPlace");
		new GameObject ("MiddleEnemyHPGuagePlace").AddComponent<Canvas> ();
		// The side walls sit at x ±1.85, are 4 tall and are centred at y 0.6. The top wall at y
		// 2.45 and the bottom wall at y -1.25 are each 4 wide. (2.45 + -1.25) / 2 = 0.6, so the
		// side walls are centred on the same span.
		BattleWall ("RightWall", new Vector2 (1.85f, 0.6f), new Vector2 (0.3f, 4f));
		BattleWall ("LeftWall", new Vector2 (-1.85f, 0.6f), new Vector2 (0.3f, 4f));
		BattleWall ("UpWall", new Vector2 (0f, 2.45f), new Vector2 (4f, 0.3f));
		BattleWall ("DownWall", new Vector2 (0f, -1.25f), new Vector2 (4f, 0.3f));

		// Made once and passed to the player and to all small and middle enemies.
		GameObject damageNum = DamageNumPref ();
		CharaManager chara = BattlePlayer (damageNum, pad);

		// Depends on the call above: chara.defencePref exists only after BattlePlayer has built
		// the shield, which BattleUIManager then receives as shieldObj.
		GameObject canvas = BattleCanvas (camera.GetComponent<Camera> (), chara.defencePref);
		AddBaseStatus (canvas.transform);
		AddStory ();
		AddAdObjects ();
		WaitingWindow ();

		GameObject effect = DamageEffectPref ();
		// Drop order is gold first, then item. This same array is shared by every small and middle
		// enemy.
		GameObject[] drop = { GoldPref (), ItemPref () };
		BattleManager bm = BattleTag (new GameObject ("BattleManager"), "BattleManager").AddComponent<BattleManager> ();
		// Five small-enemy prefabs, one per stage index 0 to 4. SmallEnemyPref's stat arrays hold
		// exactly five entries.
		bm.smallEnemyPref = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			bm.smallEnemyPref [i] = SmallEnemyPref (i, effect, damageNum, drop);
		}
		bm.middleEnemyPref = MiddleEnemyPrefs (effect, damageNum, drop);
		bm.bossPref = BossPrefs ();
		bm.dragonPref = DragonPref ();
		bm.floorClearPref = FloorClearPref ();
		bm.gameOverCanvasPref = GameOverCanvasPref ();
	}

	static CharaManager BattlePlayer(GameObject damageNum, CNTouchpad pad)
	{
		GameObject player = BattleTag (new GameObject ("Player"), "Player");
		player.transform.localScale = new Vector3 (0.9f, 0.9f, 0f);
		CharaManager c = player.AddComponent<CharaManager> ();
		c.sprite = player.AddComponent<SpriteRenderer> ();
		c.sprite.sortingLayerName = "Player";
		player.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.2f);
		player.AddComponent<Rigidbody2D> ();
		// Eight facing directions with three frames each. EnemyFrames appends the index, giving
		// PlayerUpper0 to PlayerUpper2.
		c.imgMoveUpper = EnemyFrames ("PlayerUpper", 3);
		c.imgMoveUpperRight = EnemyFrames ("PlayerUpperRight", 3);
		c.imgMoveRight = EnemyFrames ("PlayerRight", 3);
		c.imgMoveLowerRight = EnemyFrames ("PlayerLowerRight", 3);
		c.imgMoveLower = EnemyFrames ("PlayerLower", 3);
		c.imgMoveLowerLeft = EnemyFrames ("PlayerLowerLeft", 3);
		c.imgMoveLeft = EnemyFrames ("PlayerLeft", 3);
		c.imgMoveUpperLeft = EnemyFrames ("PlayerUpperLeft", 3);
		c.imgDefeat = new Sprite ("PlayerDefeat");
		// The player starts on the first upward frame and is tinted to half brightness (RGB 0.5,
		// alpha 1).
		c.sprite.sprite = c.imgMoveUpper [0];
		c.sprite.color = new Color (0.5f, 0.5f, 0.5f, 1f);
		c.movementSpeed = 1f;
		c.knockbackPower = 0.1f;
		c.sa_active_type = CharaManager.SA_ACTIVE_TYPE.B;
		c.MovementJoystick = pad;
		c.damageNumEffectPref = damageNum;

		// The basic attack is a 0.35-square box tagged PlayerAttack, with destroyTime 0.1, that is
		// not set as a trigger.
		GameObject attack = BattleTag (Engine.Asset ("PlayerAttack"), "PlayerAttack");
		attack.AddComponent<PlayerAttackAction> ().destroyTime = 0.1f;
		attack.AddComponent<BoxCollider2D> ().size = new Vector2 (0.35f, 0.35f);
		c.attackPref = attack;
		c.defencePref = ShieldPref ();

		// A: the area around the player, B: gravity, C: beam
		GameObject area = SpecialAttackPref ("SpecialAttack1");
		// The area attack uses sa3Destroytime 0.5 and a circle of radius 0.3. The gravity attack
		// uses destroyTime 2 and a circle of radius 0.6.
		area.AddComponent<SpecialAttackAction> ().sa3Destroytime = 0.5f;
		area.AddComponent<CircleCollider2D> ().radius = 0.3f;
		GameObject gravity = SpecialAttackPref ("SpecialAttack2");
		gravity.AddComponent<GravityAction> ().destroyTime = 2f;
		gravity.AddComponent<CircleCollider2D> ().radius = 0.6f;
		GameObject beam = SpecialAttackPref ("SpecialAttack3");
		beam.AddComponent<SpecialAttackAction> ();
		// CharaManager flips x (negative scale) and turns it to the facing: the beam runs along local -x
		BoxCollider2D beamBox = beam.AddComponent<BoxCollider2D> ();
		beamBox.size = new Vector2 (6f, 0.6f);
		// The box is 6 long with a -3 offset, so it runs from the local origin to x -6 and extends
		// only to one side of the player.
		beamBox.offset = new Vector2 (-3f, 0f);
		c.spAtkpref = new GameObject[] { area, gravity, beam };
		// This runs after all three colliders exist. GetComponent<Collider2D> finds either the
		// circle or the box added above and makes it a trigger.
		foreach (GameObject sa in c.spAtkpref) {
			sa.GetComponent<Collider2D> ().isTrigger = true;
		}

		// The skill-ready marker is a UI Image, while the charge marker is a world SpriteRenderer.
		c.skillReadyPref = BattleTag (Engine.Asset ("SkillReady"), "SkillReady");
		c.skillReadyPref.AddComponent<Image> ().sprite = new Sprite ("SkillReady");
		c.chargePref = BattleTag (Engine.Asset ("Charge"), "Charge");
		c.chargePref.AddComponent<SpriteRenderer> ().sprite = new Sprite ("Charge");
		return c;
	}

	// the shield BattleUIManager puts up: a solid box (energy balls collide with it)
	static GameObject ShieldPref()
	{
		// Tagged Defence rather than by its name. Its box is left solid (not a trigger) and it
		// carries a Rigidbody2D.
		GameObject shield = BattleTag (Engine.Asset ("Shield"), "Defence");
		shield.AddComponent<DefenceAction> ();
		shield.AddComponent<SpriteRenderer> ().sprite = new Sprite ("Shield");
		shield.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
		shield.AddComponent<Rigidbody2D> ();
		return shield;
	}

	static GameObject SpecialAttackPref(string name)
	{
		// All three special attacks share the SpecialAttack tag, a sprite named after the object
		// and a Rigidbody2D. Colliders are added by the caller.
		GameObject sa = BattleTag (Engine.Asset (name), "SpecialAttack");
		sa.AddComponent<SpriteRenderer> ().sprite = new Sprite (name);
		sa.AddComponent<Rigidbody2D> ();
		return sa;
	}

	static GameObject BattleCanvas(Camera mainCamera, GameObject shield)
	{
		GameObject canvas = new GameObject ("Canvas");
		// The same camera goes to the Canvas and to BattleUIManager.
		canvas.AddComponent<Canvas> ().worldCamera = mainCamera;
		BattleUIManager ui = canvas.AddComponent<BattleUIManager> ();
		ui.mainCamera = mainCamera;
		ui.stageAndFloor = BattleLabel (canvas, "stageAndFloor");
		ui.hpSlider = Engine.Child (canvas, "hpSlider").AddComponent<Slider> ();
		ui.hpNumber = BattleLabel (canvas, "hpNumber");
		ui.shiedSlider = Engine.Child (canvas, "shiedSlider").AddComponent<Slider> ();
		ui.spNumber = BattleLabel (canvas, "spNumber");
		ui.bossSlider = Engine.Child (canvas, "bossSlider").AddComponent<Slider> ();
		ui.comboCounter = Engine.Child (canvas, "comboCounter");
		ui.comboCounter.AddComponent<Text> ().color = Color.white;
		Animator combo = ui.comboCounter.AddComponent<Animator> ();
		// The combo counter has a single 0.3-second clip, and its animator starts disabled.
		combo.AddClip ("ComboCounter", 0.3f);
		combo.enabled = false;

		ui.shieldObj = shield;
		ui.btnShield = Engine.Child (canvas, "btnShield");
		// The shield button sits at (120, -220) and the pause button at (130, 260) in canvas-local
		// units. Each is bound by name to a BattleUIManager method.
		ui.btnShield.transform.localPosition = new Vector3 (120f, -220f, 0f);
		ui.btnShield.AddComponent<Image> ().sprite = new Sprite ("btnShield");
		ui.btnShield.AddComponent<Button> ().onClick.AddPersistent (ui, "OnOffPlayerShield");
		ui.btnStop = Engine.Child (canvas, "btnStop");
		ui.btnStop.transform.localPosition = new Vector3 (130f, 260f, 0f);
		ui.btnStop.AddComponent<Image> ().sprite = new Sprite ("btnStop");
		ui.btnStop.AddComponent<Button> ().onClick.AddPersistent (ui, "CallPauseWindow");
		ui.pausePref = PausePref ();

		// The FPS label carries an FpsMeasure component on the same object.
		BattleLabel (canvas, "FPS").gameObject.AddComponent<FpsMeasure> ();
		// Two empty tagged anchor objects with no components added here.
		BattleTag (Engine.Child (canvas, "SkillReadyPlace"), "SkillReadyPlace");
		BattleTag (Engine.Child (canvas, "FrontWindowPlace"), "FrontWindowPlace");
		return canvas;
	}

	// "tap to start": the whole window is the button
	static void WaitingWindow()
	{
		GameObject w = new GameObject ("Waiting");
		Waiting waiting = w.AddComponent<Waiting> ();
		// The image is black at alpha 0, so the button has a graphic that draws nothing visible.
		// startImg starts at alpha 0, while the tap and ready images start fully opaque.
		w.AddComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
		w.AddComponent<Button> ().onClick.AddPersistent (waiting, "StartGame");
		waiting.startImg = BattleImage (w, "startImg", 0f);
		waiting.imgTapToStart = BattleImage (w, "imgTapToStart", 1f);
		waiting.imgReady = BattleImage (w, "imgReady", 1f);
		waiting.stageText = BattleLabel (w, "stageText");
	}

	static GameObject PausePref()
	{
		// The backdrop is black at alpha 0.5. Its two buttons get no Image, only a Button bound by
		// name to Pause.
		GameObject p = Engine.Asset ("Pause");
		Pause pause = p.AddComponent<Pause> ();
		p.AddComponent<Image> ().color = new Color (0f, 0f, 0f, 0.5f);
		Engine.Child (p, "btnReturnBattle").AddComponent<Button> ().onClick.AddPersistent (pause, "ReturnBattleAction");
		Engine.Child (p, "btnReturnTown").AddComponent<Button> ().onClick.AddPersistent (pause, "ReturnTownAction");
		return p;
	}

	static GameObject FloorClearPref()
	{
		// BattleImage first sets the filter white at alpha 0, then the colour is replaced with
		// black, still at alpha 0.
		GameObject f = Engine.Asset ("FloorClearDisplay");
		FloorClearDisplay clear = f.AddComponent<FloorClearDisplay> ();
		clear.filter = BattleImage (f, "filter", 0f);
		clear.filter.color = new Color (0f, 0f, 0f, 0f);
		clear.imgClearTransform = BattleImage (f, "imgClear", 1f).transform;
		clear.stageText = BattleLabel (f, "stageText").gameObject;
		// The whole result window tree, including its item, reward and tutorial windows, is built
		// here and kept on FloorClearDisplay.
		clear.resultPref = ResultPref ();
		return f;
	}

	static void BattleWall(string name, Vector2 position, Vector2 size)
	{
		// Every wall shares the Wall tag and has only a box collider, positioned in world space.
		GameObject wall = BattleTag (new GameObject (name), "Wall");
		wall.transform.position = position;
		wall.AddComponent<BoxCollider2D> ().size = size;
	}

	/// <summary>
	/// Returns the same object so calls can be chained, as in BattleTag(new GameObject(...),
	/// ...).AddComponent&lt;...&gt;().
	/// </summary>
	static GameObject BattleTag(GameObject o, string tag)
	{
		o.tag = tag;
		return o;
	}

	static Text BattleLabel(GameObject parent, string name)
	{
		return Engine.Child (parent, name).AddComponent<Text> ();
	}

	/// <summary>
	/// The sprite has the same name as the child. alpha sets the starting opacity over a white
	/// tint.
	/// </summary>
	static Image BattleImage(GameObject parent, string name, float alpha)
	{
		Image img = Engine.Child (parent, name).AddComponent<Image> ();
		img.sprite = new Sprite (name);
		img.color = new Color (1f, 1f, 1f, alpha);
		return img;
	}
}
