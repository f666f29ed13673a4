/*
 * Builds the shared battle effects, the drops, and the small and middle enemies with their attack
 * objects. Battle creates one effect, one damage number and one drop array and passes them into
 * SmallEnemyPref and MiddleEnemyPrefs, so every enemy built here refers to those same prefabs.
 * Bosses make their own by calling DamageEffectPref, DamageNumPref, GoldPref and ItemPref again.
 * MiddleEnemy builds the common body, then each enemy adds its attack component, projectile and
 * clips. EnemyFrames also supplies the player's walking frames.
 */
using UnityEngine;
using UnityEngine.UI;

// Battle prefabs: hit spark, damage number, drops, the small enemy and the five middle enemies
// with their attacks (what the prefab files and animation clips would hold).
static partial class Scenes
{
	// hit spark (AttackEffect) with three variants, one shown at random
	public static GameObject DamageEffectPref()
	{
		GameObject e = Engine.Asset ("AttackEffect");
		AttackEffect a = e.AddComponent<AttackEffect> ();
		a.effects = new GameObject[3];
		// Children Effect0 to Effect2 get sprites AttackEffect0 to AttackEffect2 and all start
		// inactive. destroyTime is 0.3.
		for (int i = 0; i < 3; i++) {
			a.effects [i] = Engine.Child (e, "Effect" + i);
			a.effects [i].AddComponent<SpriteRenderer> ().sprite = new Sprite ("AttackEffect" + i);
			a.effects [i].SetActive (false);
		}
		a.destroyTime = 0.3f;
		return e;
	}

	// floating damage number (Damege)
	public static GameObject DamageNumPref()
	{
		GameObject d = Engine.Asset ("Damege");
		Damege dmg = d.AddComponent<Damege> ();
		dmg.txtDamage = Engine.Child (d, "txtDamage").AddComponent<Text> ();
		// Every call yields the same values, destroyTime 0.5 and riseSpeed 0.3, whether the prefab
		// goes to Battle or to a boss.
		dmg.destroyTime = 0.5f;
		dmg.riseSpeed = 0.3f;
		return d;
	}

	// dropped gold (DropGold)
	public static GameObject GoldPref()
	{
		GameObject g = Engine.Asset ("DropGold");
		g.AddComponent<SpriteRenderer> ().sprite = new Sprite ("Gold");
		// Gold gets DropGold with destroyTime 0.5, while the item drop below gets no behaviour.
		g.AddComponent<DropGold> ().destroyTime = 0.5f;
		return g;
	}

	// dropped collection item: a sprite left on the floor
	public static GameObject ItemPref()
	{
		GameObject i = Engine.Asset ("DropItem");
		i.AddComponent<SpriteRenderer> ().sprite = new Sprite ("DropItem");
		return i;
	}

	// the small enemy of a stage (0..4); stronger and richer each stage
	public static GameObject SmallEnemyPref(int stage, GameObject effect, GameObject damageNum, GameObject[] drop)
	{
		// Stats by stage index, for example hp 1000 and attack 20 at stage 2. exp and gold are 1
		// << stage, giving 1, 2, 4, 8 and 16 for stages 0 to 4. A stage outside 0 to 4 throws
		// IndexOutOfRangeException on these arrays.
		int[] hp = { 150, 400, 1000, 2500, 6000 };
		int[] atk = { 5, 10, 20, 35, 60 };
		// Stages 0 to 4 produce SmallEnemy1 to SmallEnemy5. The walking frames use the object's
		// name with 0, 1 and 2 appended.
		GameObject e = Engine.Asset ("SmallEnemy" + (stage + 1));
		SmallEnemyManager s = e.AddComponent<SmallEnemyManager> ();
		s.hp = hp [stage];
		s.attackpower = atk [stage];
		s.speed = 0.3f;
		s.exp = 1 << stage;
		s.gold = 1 << stage;
		s.drop = 100;
		s.sprite = e.AddComponent<SpriteRenderer> ();
		s.imgMove = EnemyFrames (e.name, 3);
		s.sprite.sprite = s.imgMove [0];
		s.animationFrameRate = 0.15f;
		s.damageEffectPref = effect;
		s.damageNumEffectPref = damageNum;
		s.dropPref = drop;
		e.AddComponent<BoxCollider2D> ().size = new Vector2 (0.15f, 0.15f);
		e.AddComponent<Rigidbody2D> ();
		// The Defeat clip's only event fires at its very end, 0.3.
		e.AddComponent<Animator> ().AddClip ("Defeat", 0.3f, (0.3f, "DefeatAction"));
		return e;
	}

	// Golem, Harpy, Minotaur, ShadowKnight, SkeletonArcher
	public static GameObject[] MiddleEnemyPrefs(GameObject effect, GameObject damageNum, GameObject[] drop)
	{
		// Each middle enemy takes name, hp, attack and movement type. The golem gets 3000 hp,
		// attack 15 and TYPE1.
		GameObject golem = MiddleEnemy ("Golem", 3000, 15, MiddlelEnemyMovement.MOVEMENT_TYPE.TYPE1, effect, damageNum, drop);
		GolemAttackAction g = golem.AddComponent<GolemAttackAction> ();
		g.attackIntervalRange = new float[] { 2f, 4f };
		GameObject stone = EnemyProjectile ("GolemStone", false);
		stone.AddComponent<GolemStone> ();
		// turned on near the end of the throw
		PolygonCollider2D stoneCol = EnemyTrigger<PolygonCollider2D> (stone);
		stoneCol.enabled = false;
		// Burst becomes the default clip and calls DestroyObj at its end (0.3), and the animator
		// starts disabled.
		Animator burst = stone.AddComponent<Animator> ();
		burst.defaultClip = "Burst";
		burst.AddClip ("Burst", 0.3f, (0.3f, "DestroyObj"));
		burst.enabled = false;
		g.attackPref = new GameObject[] { stone };
		// the lariat's reach
		CircleCollider2D reach = golem.AddComponent<CircleCollider2D> ();
		// A trigger circle of radius 0.35 is added to the golem body itself, beside MiddleEnemy's
		// solid 0.3 box.
		reach.radius = 0.35f;
		reach.isTrigger = true;
		// Both golem clips last 0.8 and end with AfterAttackAction. The stone throw is
		// LongRangeAttack at 0.4.
		golem.GetComponent<Animator> ().AddClip ("DoubleLariat", 0.8f, (0.2f, "ChangeDoubleLariatFlg"), (0.8f, "AfterAttackAction"));
		golem.GetComponent<Animator> ().AddClip ("StoneAttack", 0.8f, (0.1f, "UnplugStoneSE"), (0.4f, "LongRangeAttack"), (0.8f, "AfterAttackAction"));

		GameObject harpy = MiddleEnemy ("Harpy", 2000, 10, MiddlelEnemyMovement.MOVEMENT_TYPE.TYPE2, effect, damageNum, drop);
		HarpyAttackAction h = harpy.AddComponent<HarpyAttackAction> ();
		h.attackIntervalRange = new float[] { 3f, 5f };
		// The tornado and the arrow get a Rigidbody2D (body true). The golem stone and both shock
		// waves do not.
		GameObject tornado = EnemyProjectile ("Tornado", true);
		tornado.AddComponent<Tornado> ().speed = 1f;
		EnemyTrigger<PolygonCollider2D> (tornado);
		h.attackPref = new GameObject[] { tornado };
		// AttackWaiting fires LongRangeAttack and Attack fires ChangeActionIntervalFlg, both at
		// the 0.4 end.
		harpy.GetComponent<Animator> ().AddClip ("AttackWaiting", 0.4f, (0.4f, "LongRangeAttack"));
		harpy.GetComponent<Animator> ().AddClip ("Attack", 0.4f, (0.4f, "ChangeActionIntervalFlg"));

		GameObject minotaur = MiddleEnemy ("Minotaur", 4000, 20, MiddlelEnemyMovement.MOVEMENT_TYPE.TYPE1, effect, damageNum, drop);
		MinotaurAttackAction m = minotaur.AddComponent<MinotaurAttackAction> ();
		m.attackIntervalRange = new float[] { 1f, 3f };
		GameObject mWave = EnemyProjectile ("MinoturShockWave", false);
		mWave.AddComponent<MinoturShockWave> ();
		EnemyTrigger<BoxCollider2D> (mWave);
		Animator mAnim = mWave.AddComponent<Animator> ();
		mAnim.defaultClip = "ShockWave";
		mAnim.AddClip ("ShockWave", 0.3f, (0.3f, "DestroyObj"));
		// The minotaur, knight and archer store one object as attackPref, while the golem and
		// harpy use one-element arrays.
		m.attackPref = mWave;
		// no trigger: enabling the animator plays the attack
		Animator ma = minotaur.GetComponent<Animator> ();
		ma.defaultClip = "Attack";
		// PlayerInfo fires at 0.1, CallAttackObj at 0.4 and AfterAttackAction at the 0.8 end.
		ma.AddClip ("Attack", 0.8f, (0.1f, "PlayerInfo"), (0.4f, "CallAttackObj"), (0.8f, "AfterAttackAction"));

		GameObject knight = MiddleEnemy ("ShadowKnight", 3000, 15, MiddlelEnemyMovement.MOVEMENT_TYPE.TYPE1, effect, damageNum, drop);
		ShadowKnightAttackAction k = knight.AddComponent<ShadowKnightAttackAction> ();
		k.attackIntervalRange = new float[] { 2f, 4f };
		GameObject kWave = EnemyProjectile ("ShadowKnightShockWave", false);
		kWave.AddComponent<ShadowKnightShockWave> ().speed = 2f;
		EnemyTrigger<BoxCollider2D> (kWave);
		k.attackPref = kWave;
		Animator ka = knight.GetComponent<Animator> ();
		ka.defaultClip = "Attack";
		// Same as the minotaur's clip, plus a Radius call at 0.15.
		ka.AddClip ("Attack", 0.8f, (0.1f, "PlayerInfo"), (0.15f, "Radius"), (0.4f, "CallAttackObj"), (0.8f, "AfterAttackAction"));

		GameObject archer = MiddleEnemy ("SkeletonArcher", 2000, 10, MiddlelEnemyMovement.MOVEMENT_TYPE.TYPE2, effect, damageNum, drop);
		SkeletonArcherAttackAction s = archer.AddComponent<SkeletonArcherAttackAction> ();
		s.attackIntervalRange = new float[] { 2f, 4f };
		GameObject arrow = EnemyProjectile ("Arrow", true);
		arrow.AddComponent<Arrow> ().speed = 2f;
		EnemyTrigger<BoxCollider2D> (arrow);
		s.attackPref = arrow;
		// The archer gets no defaultClip, unlike the minotaur and the knight.
		archer.GetComponent<Animator> ().AddClip ("Attack", 0.8f, (0.2f, "Radius"), (0.4f, "LongRangeAttack"), (0.8f, "AfterAttackAction"));

		// Order: golem 0, harpy 1, minotaur 2, knight 3, archer 4.
		return new GameObject[] { golem, harpy, minotaur, knight, archer };
	}

	/// <summary>
	/// Shared body. Every middle enemy gets speed 0.3, exp and gold 10 and drop 1000, whatever its
	/// hp.
	/// </summary>
	static GameObject MiddleEnemy(string name, double hp, int atk, MiddlelEnemyMovement.MOVEMENT_TYPE type, GameObject effect, GameObject damageNum, GameObject[] drop)
	{
		GameObject e = Engine.Asset (name);
		MiddleEnemyManager m = e.AddComponent<MiddleEnemyManager> ();
		m.hp = hp;
		m.attackpower = atk;
		m.speed = 0.3f;
		m.exp = 10;
		m.gold = 10;
		m.drop = 1000;
		m.sprite = e.AddComponent<SpriteRenderer> ();
		m.imgMoveUp = EnemyFrames (name + "Up", 3);
		m.imgMoveRight = EnemyFrames (name + "Right", 3);
		m.imgMoveDown = EnemyFrames (name + "Down", 3);
		m.imgMoveLeft = EnemyFrames (name + "Left", 3);
		// Starts on the first downward frame.
		m.sprite.sprite = m.imgMoveDown [0];
		m.animationFrameRate = 0.15f;
		m.damageEffectPref = effect;
		m.damageNumEffectPref = damageNum;
		m.dropPref = drop;
		// The HP gauge is a separate asset with a Slider and is stored on the manager, not placed
		// under the enemy.
		GameObject guage = Engine.Asset ("HpGuage");
		guage.AddComponent<Slider> ();
		m.hpGuage = guage;
		m.rb = e.AddComponent<Rigidbody2D> ();
		e.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);

		// Movement intervals run 1 to 2, waiting times 0.5 to 1.5, and the limits are 0.3 on both
		// axes.
		MiddlelEnemyMovement mv = e.AddComponent<MiddlelEnemyMovement> ();
		mv.move_type = type;
		mv.movementIntervalRange = new float[] { 1f, 2f };
		mv.waitingTimeRange = new float[] { 0.5f, 1.5f };
		mv.movementLimitX = 0.3f;
		mv.movementLimitY = 0.3f;

		// off until defeat or an attack turns it on
		Animator a = e.AddComponent<Animator> ();
		// Defeat lasts 0.5 and calls DefeatAction at its end.
		a.AddClip ("Defeat", 0.5f, (0.5f, "DefeatAction"));
		a.enabled = false;
		return e;
	}

	// an enemy attack object: a sprite, and a body when it must meet walls
	static GameObject EnemyProjectile(string name, bool body)
	{
		GameObject p = Engine.Asset (name);
		p.AddComponent<SpriteRenderer> ().sprite = new Sprite (name);
		if (body) {
			p.AddComponent<Rigidbody2D> ();
		}
		return p;
	}

	/// <summary>
	/// Makes the collider a trigger and gives box and polygon colliders a 0.2 square size. Any
	/// other Collider2D type only becomes a trigger.
	/// </summary>
	static T EnemyTrigger<T>(GameObject o) where T : Collider2D
	{
		T col = o.AddComponent<T> ();
		col.isTrigger = true;
		if (col is BoxCollider2D box) {
			box.size = new Vector2 (0.2f, 0.2f);
		}
		if (col is PolygonCollider2D poly) {
			poly.size = new Vector2 (0.2f, 0.2f);
		}
		return col;
	}

	static Sprite[] EnemyFrames(string name, int n)
	{
		// Builds n sprites named name+0 to name+(n-1), so n = 3 with "GolemUp" gives GolemUp0,
		// GolemUp1 and GolemUp2. n = 0 returns an empty array.
		Sprite[] s = new Sprite[n];
		for (int i = 0; i < n; i++) {
			s [i] = new Sprite (name + i);
		}
		return s;
	}
}
