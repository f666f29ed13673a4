/*
 * Builds the five stage bosses, the dragon and the attack pieces they spawn. BossBody makes the
 * shared body: tag, BossManager with its stats, movement, collider, and its own effect and drop
 * prefabs. Each boss then adds its attack component, sets it as boss.attackAction and fills its
 * attackPref and notice fields with pieces from BossPiece and BossNotice. BossClips and PieceClip
 * add clips whose events pair a time with a method name. Planaria is built differently: four
 * linked forms created in reverse, so each form can point to the next.
 */
using UnityEngine;

// ボスのプレハブ（ステージ順: トレント、イビルアイ、デュラハン、魔女、プラナリア）とラスボスのドラゴン、その攻撃
static partial class Scenes
{
	/// <summary>
	/// Every call builds five new bosses, each with its own pieces and drop prefabs.
	/// </summary>
	public static GameObject[] BossPrefs()
	{
		return new GameObject[] { TreantPref(), EvileyePref(), DullahanPref(), WitchPref(), PlanariaPref() };
	}

	public static GameObject DragonPref()
	{
		// Arguments in order are name, hp, attack power, speed, exp, gold, drop, movement area and
		// collider size. For example, the dragon gets 200000 hp and a 0.6-square box.
		BossManager boss = BossBody("Dragon", 200000, 250, 0.2f, 20000, 10000, 20000, BossMovement.MOVEMENT_AREA.WYVERN, 0.6f);
		DragonAttackAction attack = boss.gameObject.AddComponent<DragonAttackAction>();
		// Two bounds, 1.5 and 3, and a shortrange of 0.9 for the dragon's attack component.
		attack.attackIntervalRange = new float[] { 1.5f, 3f };
		attack.shortrange = 0.9f;
		boss.attackAction = attack;

		// Claw and breath each get a default clip whose last event fires just before the end: 0.35
		// of 0.4 and 1.1 of 1.2. The shock wave gets no clip.
		GameObject claw = BossPiece("DragonClaw", new Vector2(0.4f, 0.4f));
		claw.AddComponent<DragonClaw>();
		PieceClip(claw, 0.4f, (0.35f, "EndAction"));

		GameObject breath = BossPiece("DragonFireBreath", new Vector2(0.3f, 1.2f));
		breath.AddComponent<DragonFireBreath>();
		PieceClip(breath, 1.2f, (1.1f, "DestroyObj"));

		GameObject wave = BossPiece("DragonShockWave", new Vector2(1.2f, 1.2f));
		wave.AddComponent<DragonShockWave>();

		// 落石: 子の石が上から落ち、着地で当たり判定が入る
		GameObject stonefall = Engine.Asset("Stonefall");
		stonefall.AddComponent<Stonefall>();
		stonefall.AddComponent<Rigidbody2D>();
		// The stone starts 1.5 units above Stonefall, with its trigger collider and its animator
		// both off. The shadow is added with no offset set here.
		GameObject stone = Engine.Child(stonefall, "DragonStone");
		stone.transform.localPosition = new Vector3(0, 1.5f, 0);
		stone.AddComponent<SpriteRenderer>().sprite = new Sprite("DragonStone");
		PolygonCollider2D stoneCol = stone.AddComponent<PolygonCollider2D>();
		stoneCol.size = new Vector2(0.3f, 0.3f);
		stoneCol.isTrigger = true;
		stoneCol.enabled = false;
		stone.AddComponent<Animator>().enabled = false;
		Engine.Child(stonefall, "DragonStoneShadow").AddComponent<SpriteRenderer>().sprite = new Sprite("DragonStoneShadow");

		// Fixed slots: claw 0, breath 1, wave 2, stonefall 3.
		attack.attackPref = new GameObject[] { claw, breath, wave, stonefall };
		// The dragon's Attack clip lasts 0.6 and fires AttackAction at 0.4.
		BossClips(boss, 0.6f, (0.4f, "AttackAction"));
		return boss.gameObject;
	}

	static GameObject TreantPref()
	{
		// The Treant has the lowest numbers of these bosses: 3000 hp and attack 20. acornSpeed is
		// 1.2.
		BossManager boss = BossBody("Treant", 3000, 20, 0.3f, 300, 500, 10000, BossMovement.MOVEMENT_AREA.BOSS, 0.5f);
		TreantAttackAction attack = boss.gameObject.AddComponent<TreantAttackAction>();
		attack.attackIntervalRange = new float[] { 1.5f, 3f };
		attack.shortrange = 0.8f;
		attack.acornSpeed = 1.2f;
		boss.attackAction = attack;

		// The break effect is built before the acorn because the acorn stores it as destroyPref.
		// Its clip calls DestroyObj at 0.25 of 0.3.
		GameObject acornDestroy = Engine.Asset("AcornDestroy");
		acornDestroy.AddComponent<SpriteRenderer>().sprite = new Sprite("AcornDestroy");
		acornDestroy.AddComponent<AcornDestroy>();
		PieceClip(acornDestroy, 0.3f, (0.25f, "DestroyObj"));

		GameObject acorn = BossPiece("Acorn", new Vector2(0.08f, 0.08f));
		acorn.AddComponent<AcornAttack>().destroyPref = acornDestroy;
		// The Treant's attackPref is a single object, while the other bosses here get arrays.
		attack.attackPref = acorn;

		// A 0.5-long clip with AttackAction at 0.25 and AfterAttackAction at 0.45.
		BossClips(boss, 0.5f, (0.25f, "AttackAction"), (0.45f, "AfterAttackAction"));
		return boss.gameObject;
	}

	static GameObject EvileyePref()
	{
		BossManager boss = BossBody("Evileye", 8000, 40, 0.4f, 800, 1200, 10000, BossMovement.MOVEMENT_AREA.BOSS, 0.4f);
		EvileyeAttackAction attack = boss.gameObject.AddComponent<EvileyeAttackAction>();
		attack.attackIntervalRenge = new float[] { 1.5f, 3f };
		boss.attackAction = attack;

		GameObject ball = BossPiece("EnergyBall", new Vector2(0.08f, 0.08f));
		// BossPiece made the ball a trigger, and this turns that off so the ball collides as a
		// solid box, for example against the player's non-trigger shield box.
		ball.GetComponent<BoxCollider2D>().isTrigger = false;
		ball.AddComponent<EnergyBall>().speed = 1.5f;

		// ビームの根元から-y方向に伸びる。BeamRelayとBeamEndはタグで探される
		GameObject beam = BossPiece("Beam", new Vector2(0.1f, 1.7f));
		// The box is 1.7 long and offset by -0.85 (half its length), so it covers y 0 to -1.7
		// relative to the beam root.
		beam.GetComponent<BoxCollider2D>().offset = new Vector2(0, -0.85f);
		Beam beamScript = beam.AddComponent<Beam>();
		beamScript.homingspeed = 40f;
		beamScript.cleavespeed = 24f;
		GameObject relay = Engine.Child(beam, "BeamRelay");
		relay.tag = "BeamRelay";
		relay.AddComponent<SpriteRenderer>().sprite = new Sprite("BeamRelay");
		// The relay starts with a y scale of 0, so it draws nothing until something scales it up.
		relay.transform.localScale = new Vector3(1, 0, 1);
		GameObject end = Engine.Child(beam, "BeamEnd");
		end.tag = "BeamEnd";
		end.AddComponent<SpriteRenderer>().sprite = new Sprite("BeamEnd");

		attack.attackPref = new GameObject[] { ball, beam };
		// The circle notice gets destroycount 0 and the line notice 1, in the same index order as
		// the ball and beam.
		attack.noticePref = new GameObject[] { BossNotice("NoticeCircle", 0), BossNotice("NoticeLine", 1f) };

		// HomingBeamRadius fires at 0.1 and AttackAction at 0.2. A second AttackWaiting clip of
		// 0.6 fires AttackWaitingAction at 0.5.
		BossClips(boss, 0.5f, (0.1f, "HomingBeamRadius"), (0.2f, "AttackAction"));
		boss.GetComponent<Animator>().AddClip("AttackWaiting", 0.6f, (0.5f, "AttackWaitingAction"));
		return boss.gameObject;
	}

	static GameObject DullahanPref()
	{
		BossManager boss = BossBody("Dullahan", 20000, 60, 0.4f, 1500, 2500, 10000, BossMovement.MOVEMENT_AREA.DULLAHAN, 0.4f);
		DullahanAttackAction attack = boss.gameObject.AddComponent<DullahanAttackAction>();
		attack.attackIntervalRenge = new float[] { 2f, 3.5f };
		boss.attackAction = attack;

		// 斬撃は振り終わりに消える
		GameObject cleave = BossPiece("DullahanCleave", new Vector2(0.5f, 0.3f));
		cleave.AddComponent<DullahanSwordplay>();
		PieceClip(cleave, 0.3f, (0.25f, "DestroyAction"));
		GameObject shockwave = BossPiece("DullahanShockWave", new Vector2(0.4f, 0.2f));
		// One DullahanSwordplay component type drives the cleave, the shock wave and both bursts.
		// Only the shock wave is given a speed (2).
		shockwave.AddComponent<DullahanSwordplay>().speed = 2f;
		GameObject charge = BossPiece("DullahanCharge", new Vector2(0.45f, 0.45f));
		charge.AddComponent<DullahanChargeAttackAction>();
		// The waiting effect is only a sprite, with no collider or body.
		GameObject waitingEffect = Engine.Asset("AttackWaitingEffect");
		waitingEffect.AddComponent<SpriteRenderer>().sprite = new Sprite("AttackWaitingEffect");
		// The vertical burst is 0.4 wide by 3 tall, and the horizontal burst is 2 wide by 0.4
		// tall.
		GameObject burstVertical = BossPiece("SwordBurstVertical", new Vector2(0.4f, 3f));
		burstVertical.AddComponent<DullahanSwordplay>();
		GameObject burstHorizontal = BossPiece("SwordBurstHorizontal", new Vector2(2f, 0.4f));
		burstHorizontal.AddComponent<DullahanSwordplay>();
		// Six slots in this order: cleave 0, shockwave 1, charge 2, waitingEffect 3, burstVertical
		// 4, burstHorizontal 5.
		attack.attackPref = new GameObject[] { cleave, shockwave, charge, waitingEffect, burstVertical, burstHorizontal };

		// Within 0.5: SwordSlashSE at 0.1, CleaveAttackAction at 0.15, ShockWaveAction at 0.16 and
		// AfterAttackAction at 0.45.
		BossClips(boss, 0.5f, (0.1f, "SwordSlashSE"), (0.15f, "CleaveAttackAction"), (0.16f, "ShockWaveAction"), (0.45f, "AfterAttackAction"));
		Animator animator = boss.GetComponent<Animator>();
		// AttackWaiting runs PlayerInfo at 0.05, Radius at 0.06, CallAttackWaitingEffect at 0.1,
		// DestroyAttackWaitingEffect at 0.5 and ChangeAnimatorTrigger at 0.55 of 0.6.
		animator.AddClip("AttackWaiting", 0.6f, (0.05f, "PlayerInfo"), (0.06f, "Radius"), (0.1f, "CallAttackWaitingEffect"), (0.5f, "DestroyAttackWaitingEffect"), (0.55f, "ChangeAnimatorTrigger"));
		animator.AddClip("SwordBurst", 0.5f, (0.2f, "SwordBurstAction"));
		return boss.gameObject;
	}

	static GameObject WitchPref()
	{
		BossManager boss = BossBody("Witch", 40000, 80, 0.4f, 3000, 4000, 10000, BossMovement.MOVEMENT_AREA.WITCH, 0.35f);
		// The Witch also gets a WitchManager next to its BossManager.
		boss.gameObject.AddComponent<WitchManager>();
		WitchAttackAction attack = boss.gameObject.AddComponent<WitchAttackAction>();
		attack.attackIntervalRenge = new float[] { 1.5f, 3f };
		boss.attackAction = attack;

		GameObject tornado = BossPiece("WitchTornado", new Vector2(0.25f, 0.25f));
		tornado.AddComponent<WitchTornado>();
		GameObject ball = BossPiece("WitchEnergyBall", new Vector2(0.08f, 0.08f));
		// Made solid like the Evileye ball, but with speed 1.2 instead of 1.5.
		ball.GetComponent<BoxCollider2D>().isTrigger = false;
		ball.AddComponent<EnergyBall>().speed = 1.2f;
		GameObject iceArrow = BossPiece("IceArrow", new Vector2(0.05f, 0.15f));
		iceArrow.AddComponent<IceArrow>().speed = 2f;
		GameObject vThunder = BossPiece("VerticalThunder", new Vector2(0.3f, 3.2f));
		vThunder.AddComponent<WitchThunder>();
		GameObject hThunder = BossPiece("HorizontalThunder", new Vector2(2.2f, 0.3f));
		hThunder.AddComponent<WitchThunder>();
		GameObject fireCircle = BossPiece("WitchFireCircle", new Vector2(0.5f, 0.5f));
		fireCircle.AddComponent<WitchFireCircle>();
		// The fire circle's own clip plays FireCircleSE at 0.5 and calls DestroyObj at 0.9 of 1.
		PieceClip(fireCircle, 1f, (0.5f, "FireCircleSE"), (0.9f, "DestroyObj"));
		attack.attackPref = new GameObject[] { tornado, ball, iceArrow, vThunder, hThunder, fireCircle };
		// The magic circle gets destroycount 1, and both thunder notices get 0.7.
		attack.magicCirclePref = BossNotice("MagicCircle", 1f);
		attack.noticePref = new GameObject[] { BossNotice("VerticalThunderNotice", 0.7f), BossNotice("HorizontalThunderNotice", 0.7f) };

		// A 0.8-long clip: PlayerInfo at 0.1, Radius at 0.11, DecisionThunderPosition at 0.15,
		// NoticeAction at 0.2, then AttackAction at 0.7.
		BossClips(boss, 0.8f, (0.1f, "PlayerInfo"), (0.11f, "Radius"), (0.15f, "DecisionThunderPosition"), (0.2f, "NoticeAction"), (0.7f, "AttackAction"));
		return boss.gameObject;
	}

	// 一段目。倒すたびに次の段が4体ずつ出て、四段目はゴールドを落とす
	static GameObject PlanariaPref()
	{
		// The drop and the pool it leaves are shared by all four forms. The pool has poolFlg set,
		// and the drop keeps the pool as dissolvepoolPref.
		GameObject drop = BossPiece("DissolveDrop", new Vector2(0.1f, 0.1f));
		GameObject pool = BossPiece("DissolvePool", new Vector2(0.2f, 0.15f));
		pool.AddComponent<DissolveWater>().poolFlg = true;
		drop.AddComponent<DissolveWater>().dissolvepoolPref = pool;

		// The loop runs from form 3 down to form 0. Form 3's planariaPref is the gold prefab, form
		// 2's is form 3, and so on, so the returned form 0 starts the chain 0 → 1 → 2 → 3 → gold.
		GameObject next = GoldPref();
		GameObject form = null;
		for (int i = 3; i >= 0; i--)
		{
			// Stats are passed as zero, so BossManager's hp and MaxHp stay 0. The real numbers are
			// set on PlanariaManager below.
			BossManager boss = BossBody("Planaria", 0, 0, 0, 0, 0, 0, BossMovement.MOVEMENT_AREA.PLANARIA, 0.3f);
			form = boss.gameObject;
			PlanariaManager planaria = form.AddComponent<PlanariaManager>();
			// The cast uses i directly, so FORM_STATUS values 0 to 3 name the four forms.
			planaria.form_status = (PlanariaManager.FORM_STATUS)i;
			planaria.planariaPref = next;
			// Reuses the item prefab that BossBody put at dropPref index 1.
			planaria.itemPref = boss.dropPref[1];
			// Every form gets the same numbers: 25600 hp, attack 120, speed 0.3, 6400 exp and
			// gold, and drop 64000.
			planaria.MaxHp = 25600;
			planaria.attackpower = 120;
			planaria.speed = 0.3f;
			planaria.exp = 6400;
			planaria.gold = 6400;
			planaria.drop = 64000;

			PlanariaAttackAction attack = form.AddComponent<PlanariaAttackAction>();
			attack.attack_probility = 50;
			attack.attackIntervalRenge = new float[] { 2f, 4f };
			attack.attackPref = drop;
			boss.attackAction = attack;

			// 撃破時は分裂（または報酬）してから消える
			Animator animator = form.GetComponent<Animator>();
			// These clips take the place of BossClips. Attack calls DissolveWater at 0.3, and
			// Defeat calls CallPlanariaAction at 0.3 before DefeatAction at 0.45.
			animator.AddClip("Attack", 0.6f, (0.3f, "DissolveWater"), (0.55f, "AfterAttackAction"));
			animator.AddClip("Defeat", 0.5f, (0.3f, "CallPlanariaAction"), (0.45f, "DefeatAction"));
			next = form;
		}
		return form;
	}

	// ボス共通: タグBoss、BossManager、BossMovement、当たり判定、Rigidbody2D、Animator
	static BossManager BossBody(string name, double hp, int attackpower, float speed, int exp, int gold, int drop, BossMovement.MOVEMENT_AREA area, float size)
	{
		// Every boss starts at (0, 1.2). Its box uses the size argument on both axes.
		GameObject go = Engine.Asset(name);
		go.tag = "Boss";
		go.transform.position = new Vector3(0, 1.2f, 0);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Animator>();

		BossManager boss = go.AddComponent<BossManager>();
		// hp and MaxHp start equal, so a boss begins at full health.
		boss.hp = hp;
		boss.MaxHp = hp;
		boss.attackpower = attackpower;
		boss.speed = speed;
		boss.exp = exp;
		boss.gold = gold;
		boss.drop = drop;
		// Each boss builds its own effect, damage-number and drop prefabs instead of receiving the
		// ones Battle made.
		boss.damageEffectPref = DamageEffectPref();
		boss.damageNumEffectPref = DamageNumPref();
		boss.dropPref = new GameObject[] { GoldPref(), ItemPref() };

		// Every boss gets the same waiting bounds, 1 and 2.5.
		go.AddComponent<BossMovement>().waitingTimeRange = new float[] { 1f, 2.5f };
		return boss;
	}

	// ボスのAttackとDefeatのクリップ。待機(Waiting)はクリップなしで、撃破後に届くWaitingがDefeatを止めない
	static void BossClips(BossManager boss, float length, params (float, string)[] events)
	{
		Animator animator = boss.GetComponent<Animator>();
		// Defeat is the same for every boss that uses this helper: length 1, with DefeatAction at
		// 0.9.
		animator.AddClip("Attack", length, events);
		animator.AddClip("Defeat", 1f, (0.9f, "DefeatAction"));
	}

	// 攻撃パーツの既定クリップ（有効になると再生）
	static void PieceClip(GameObject go, float length, params (float, string)[] events)
	{
		// The clip is named after the object (for example DragonClaw), and that same name becomes
		// the default clip.
		Animator animator = go.AddComponent<Animator>();
		animator.AddClip(go.name, length, events);
		animator.defaultClip = go.name;
	}

	/// <summary>
	/// Every piece is a trigger box with a Rigidbody2D. Callers that need a solid piece set
	/// isTrigger back to false afterwards.
	/// </summary>
	static GameObject BossPiece(string name, Vector2 size)
	{
		GameObject go = Engine.Asset(name);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = size;
		box.isTrigger = true;
		go.AddComponent<Rigidbody2D>();
		return go;
	}

	/// <summary>
	/// A notice has only a sprite and a NoticeAction with its destroycount, and no collider.
	/// </summary>
	static GameObject BossNotice(string name, float destroycount)
	{
		GameObject go = Engine.Asset(name);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		go.AddComponent<NoticeAction>().destroycount = destroycount;
		return go;
	}
}
