/*
 * Holds the game's tuning numbers and display text as public static fields on one class, read by
 * name from elsewhere and needing no setup or call order. Per-floor spawn figures for five stages
 * come first. Then come movement bounds stored as two-element float arrays, where every min and
 * max pair is mirrored at index 0 (1.6f and -1.6f) but not at index 1 (2.2f and -0.95f). After
 * those are mitigation thresholds, value caps, special-attack multipliers and ranks, shop and
 * tutorial text in JA and EN pairs, collection bonus fractions with labels, an equipment enum, and
 * scene and preference names. No field is const or readonly, so any code can reassign a value, or
 * overwrite an array element, at run time, and every later reader sees the change.
 */
using UnityEngine;

/// <summary>
/// Not marked static, so it can be instantiated, but every data member is static and an instance
/// carries no state of its own; members are read as Constant.NAME.
/// </summary>
public class Constant{

	/// <summary>
	/// Empty constructor: making an instance neither sets nor resets any field, because static
	/// initializers run once for the class, not once per instance.
	/// </summary>
	public Constant ()
	{
	}

	/// <summary>
	/// Each stage and floor block holds the same seven values in the same order: small and middle
	/// totals, small and middle start counts, a middle limit, then small and middle intervals as
	/// floats. Stage 1 has three floors and stages 2 to 5 have five, so no STAGE1_FLOOR4 or
	/// STAGE1_FLOOR5 field exists.
	/// </summary>
	public static int STAGE1_FLOOR1_SMALL_ENEMY_NUMBER = 50;
	/// <summary>
	/// Middle total is zero here, and on every floor where it is zero the matching middle interval
	/// is 0.0f, so the two stay paired across the table.
	/// </summary>
	public static int STAGE1_FLOOR1_MIDDLE_ENEMY_NUMBER = 0;
	/// <summary>
	/// Start count 25 is half the total of 50; in every block the small start count stays at or
	/// below that floor's small total.
	/// </summary>
	public static int STAGE1_FLOOR1_SMALL_ENEMY_START_POP_NUMBER = 25;
	public static int STAGE1_FLOOR1_MIDDLE_ENEMY_START_POP_NUMBER = 0;
	/// <summary>
	/// Limit is 3 even though the middle total is 0; in every block the middle start count stays at
	/// or below this limit, and the limit never falls from one block to the next.
	/// </summary>
	public static int STAGE1_FLOOR1_MIDDLE_ENEMY_POP_LIMIT = 3;
	/// <summary>
	/// Small intervals fall from 0.5f here to 0.01f on stage 5 floors 4 and 5, and never rise from
	/// one block to the next in file order.
	/// </summary>
	public static	float STAGE1_FLOOR1_SMALL_ENEMY_POP_INTERVAL = 0.5f;
	/// <summary>
	/// If this 0.0f is ever used as a divisor, float division yields infinity or NaN instead of
	/// throwing, so no exception would signal it.
	/// </summary>
	public static	float STAGE1_FLOOR1_MIDDLE_ENEMY_POP_INTERVAL = 0.0f;

	/// <summary>
	/// Floor 2 raises the small total to 80 and the start count to 40, again half, and keeps floor
	/// 1's 0.5f interval.
	/// </summary>
	public static int STAGE1_FLOOR2_SMALL_ENEMY_NUMBER = 80;
	public static int STAGE1_FLOOR2_MIDDLE_ENEMY_NUMBER = 0;
	public static int STAGE1_FLOOR2_SMALL_ENEMY_START_POP_NUMBER = 40;
	public static int STAGE1_FLOOR2_MIDDLE_ENEMY_START_POP_NUMBER = 0;
	public static int STAGE1_FLOOR2_MIDDLE_ENEMY_POP_LIMIT = 3;
	public static	float STAGE1_FLOOR2_SMALL_ENEMY_POP_INTERVAL = 0.5f;
	public static	float STAGE1_FLOOR2_MIDDLE_ENEMY_POP_INTERVAL = 0.0f;

	/// <summary>
	/// Last stage 1 block: 100 small with 50 at start, and the small interval drops to 0.4f.
	/// </summary>
	public static int STAGE1_FLOOR3_SMALL_ENEMY_NUMBER = 100;
	public static int STAGE1_FLOOR3_MIDDLE_ENEMY_NUMBER = 0;
	public static int STAGE1_FLOOR3_SMALL_ENEMY_START_POP_NUMBER = 50;
	public static int STAGE1_FLOOR3_MIDDLE_ENEMY_START_POP_NUMBER = 0;
	public static int STAGE1_FLOOR3_MIDDLE_ENEMY_POP_LIMIT = 3;
	public static	float STAGE1_FLOOR3_SMALL_ENEMY_POP_INTERVAL = 0.4f;
	public static	float STAGE1_FLOOR3_MIDDLE_ENEMY_POP_INTERVAL = 0.0f;

	/// <summary>
	/// Stage 2 opens with 150 small and a start count of 60, which is 40 percent rather than half,
	/// and still no middle ones.
	/// </summary>
	public static int STAGE2_FLOOR1_SMALL_ENEMY_NUMBER = 150;
	public static int STAGE2_FLOOR1_MIDDLE_ENEMY_NUMBER = 0;
	public static int STAGE2_FLOOR1_SMALL_ENEMY_START_POP_NUMBER = 60;
	public static int STAGE2_FLOOR1_MIDDLE_ENEMY_START_POP_NUMBER = 0;
	/// <summary>
	/// Every block from stage 1 floor 1 through stage 3 floor 1 uses this same limit of 3.
	/// </summary>
	public static int STAGE2_FLOOR1_MIDDLE_ENEMY_POP_LIMIT = 3;
	public static	float STAGE2_FLOOR1_SMALL_ENEMY_POP_INTERVAL = 0.3f;
	public static	float STAGE2_FLOOR1_MIDDLE_ENEMY_POP_INTERVAL = 0.0f;

	public static int STAGE2_FLOOR2_SMALL_ENEMY_NUMBER = 180;
	/// <summary>
	/// First block with a nonzero middle total, 2, and the middle interval moves from 0.0f to 5.0f
	/// in the same block.
	/// </summary>
	public static int STAGE2_FLOOR2_MIDDLE_ENEMY_NUMBER = 2;
	public static int STAGE2_FLOOR2_SMALL_ENEMY_START_POP_NUMBER = 80;
	/// <summary>
	/// Middle start count is 0 while the total is 2, so neither of the two is among those counted
	/// at start.
	/// </summary>
	public static int STAGE2_FLOOR2_MIDDLE_ENEMY_START_POP_NUMBER = 0;
	public static int STAGE2_FLOOR2_MIDDLE_ENEMY_POP_LIMIT = 3;
	public static	float STAGE2_FLOOR2_SMALL_ENEMY_POP_INTERVAL = 0.3f;
	public static	float STAGE2_FLOOR2_MIDDLE_ENEMY_POP_INTERVAL = 5.0f;

	public static int STAGE2_FLOOR3_SMALL_ENEMY_NUMBER = 200;
	public static int STAGE2_FLOOR3_MIDDLE_ENEMY_NUMBER = 4;
	public static int STAGE2_FLOOR3_SMALL_ENEMY_START_POP_NUMBER = 100;
	/// <summary>
	/// One of four middle ones is counted at start, under the limit of 3.
	/// </summary>
	public static int STAGE2_FLOOR3_MIDDLE_ENEMY_START_POP_NUMBER = 1;
	public static int STAGE2_FLOOR3_MIDDLE_ENEMY_POP_LIMIT = 3;
	public static	float STAGE2_FLOOR3_SMALL_ENEMY_POP_INTERVAL = 0.2f;
	public static	float STAGE2_FLOOR3_MIDDLE_ENEMY_POP_INTERVAL = 5.0f;

	/// <summary>
	/// Stage 2 floors 4 and 5 share every value except the middle start count, 2 here and 1 on
	/// floor 5.
	/// </summary>
	public static int STAGE2_FLOOR4_SMALL_ENEMY_NUMBER = 250;
	public static int STAGE2_FLOOR4_MIDDLE_ENEMY_NUMBER = 6;
	public static int STAGE2_FLOOR4_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE2_FLOOR4_MIDDLE_ENEMY_START_POP_NUMBER = 2;
	public static int STAGE2_FLOOR4_MIDDLE_ENEMY_POP_LIMIT = 3;
	public static	float STAGE2_FLOOR4_SMALL_ENEMY_POP_INTERVAL = 0.2f;
	public static	float STAGE2_FLOOR4_MIDDLE_ENEMY_POP_INTERVAL = 5.0f;

	public static int STAGE2_FLOOR5_SMALL_ENEMY_NUMBER = 250;
	public static int STAGE2_FLOOR5_MIDDLE_ENEMY_NUMBER = 6;
    public static int STAGE2_FLOOR5_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE2_FLOOR5_MIDDLE_ENEMY_START_POP_NUMBER = 1;
	public static int STAGE2_FLOOR5_MIDDLE_ENEMY_POP_LIMIT = 3;
	public static	float STAGE2_FLOOR5_SMALL_ENEMY_POP_INTERVAL = 0.2f;
	public static	float STAGE2_FLOOR5_MIDDLE_ENEMY_POP_INTERVAL = 5.0f;

	/// <summary>
	/// Like the first floor of stages 1 and 2, stage 3 floor 1 has no middle ones; the small
	/// interval drops to 0.1f and stays there for all five stage 3 floors.
	/// </summary>
	public static int STAGE3_FLOOR1_SMALL_ENEMY_NUMBER = 250;
	public static int STAGE3_FLOOR1_MIDDLE_ENEMY_NUMBER = 0;
	public static int STAGE3_FLOOR1_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE3_FLOOR1_MIDDLE_ENEMY_START_POP_NUMBER = 0;
	public static int STAGE3_FLOOR1_MIDDLE_ENEMY_POP_LIMIT = 3;
	public static	float STAGE3_FLOOR1_SMALL_ENEMY_POP_INTERVAL = 0.1f;
	public static	float STAGE3_FLOOR1_MIDDLE_ENEMY_POP_INTERVAL = 0.0f;

	public static int STAGE3_FLOOR2_SMALL_ENEMY_NUMBER = 250;
	public static int STAGE3_FLOOR2_MIDDLE_ENEMY_NUMBER = 5;
	public static int STAGE3_FLOOR2_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE3_FLOOR2_MIDDLE_ENEMY_START_POP_NUMBER = 1;
	/// <summary>
	/// Limit rises to 4 from this block and holds through stage 4 floor 1.
	/// </summary>
	public static int STAGE3_FLOOR2_MIDDLE_ENEMY_POP_LIMIT = 4;
	public static	float STAGE3_FLOOR2_SMALL_ENEMY_POP_INTERVAL = 0.1f;
	/// <summary>
	/// 4.0f serves stage 3 floors 2 to 5, down from the 5.0f used on stage 2.
	/// </summary>
	public static	float STAGE3_FLOOR2_MIDDLE_ENEMY_POP_INTERVAL = 4.0f;

	public static int STAGE3_FLOOR3_SMALL_ENEMY_NUMBER = 280;
	public static int STAGE3_FLOOR3_MIDDLE_ENEMY_NUMBER = 7;
	public static int STAGE3_FLOOR3_SMALL_ENEMY_START_POP_NUMBER = 150;
	public static int STAGE3_FLOOR3_MIDDLE_ENEMY_START_POP_NUMBER = 2;
	public static int STAGE3_FLOOR3_MIDDLE_ENEMY_POP_LIMIT = 4;
	public static	float STAGE3_FLOOR3_SMALL_ENEMY_POP_INTERVAL = 0.1f;
	public static	float STAGE3_FLOOR3_MIDDLE_ENEMY_POP_INTERVAL = 4.0f;

	public static int STAGE3_FLOOR4_SMALL_ENEMY_NUMBER = 300;
	public static int STAGE3_FLOOR4_MIDDLE_ENEMY_NUMBER = 9;
	public static int STAGE3_FLOOR4_SMALL_ENEMY_START_POP_NUMBER = 150;
	public static int STAGE3_FLOOR4_MIDDLE_ENEMY_START_POP_NUMBER = 3;
	public static int STAGE3_FLOOR4_MIDDLE_ENEMY_POP_LIMIT = 4;
	public static	float STAGE3_FLOOR4_SMALL_ENEMY_POP_INTERVAL = 0.1f;
	public static	float STAGE3_FLOOR4_MIDDLE_ENEMY_POP_INTERVAL = 4.0f;

	/// <summary>
	/// Floor 5 repeats floor 4's small values and middle start count 3 but lowers the middle total
	/// from 9 to 8.
	/// </summary>
	public static int STAGE3_FLOOR5_SMALL_ENEMY_NUMBER = 300;
	public static int STAGE3_FLOOR5_MIDDLE_ENEMY_NUMBER = 8;
	public static int STAGE3_FLOOR5_SMALL_ENEMY_START_POP_NUMBER = 150;
	public static int STAGE3_FLOOR5_MIDDLE_ENEMY_START_POP_NUMBER = 3;
	public static int STAGE3_FLOOR5_MIDDLE_ENEMY_POP_LIMIT = 4;
	public static	float STAGE3_FLOOR5_SMALL_ENEMY_POP_INTERVAL = 0.1f;
	public static	float STAGE3_FLOOR5_MIDDLE_ENEMY_POP_INTERVAL = 4.0f;

	/// <summary>
	/// Stage 4 is the first stage with middle ones on floor 1, 4 in total with 2 at start, and 3.0f
	/// is its middle interval on all five floors.
	/// </summary>
	public static int STAGE4_FLOOR1_SMALL_ENEMY_NUMBER = 350;
	public static int STAGE4_FLOOR1_MIDDLE_ENEMY_NUMBER = 4;
	public static int STAGE4_FLOOR1_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE4_FLOOR1_MIDDLE_ENEMY_START_POP_NUMBER = 2;
	public static int STAGE4_FLOOR1_MIDDLE_ENEMY_POP_LIMIT = 4;
	public static	float STAGE4_FLOOR1_SMALL_ENEMY_POP_INTERVAL = 0.08f;
	public static	float STAGE4_FLOOR1_MIDDLE_ENEMY_POP_INTERVAL = 3.0f;

	public static int STAGE4_FLOOR2_SMALL_ENEMY_NUMBER = 400;
	public static int STAGE4_FLOOR2_MIDDLE_ENEMY_NUMBER = 6;
	/// <summary>
	/// Start count drops to 50 while the total rises to 400, so the share at start falls from 100
	/// of 350 to 50 of 400.
	/// </summary>
	public static int STAGE4_FLOOR2_SMALL_ENEMY_START_POP_NUMBER = 50;
	public static int STAGE4_FLOOR2_MIDDLE_ENEMY_START_POP_NUMBER = 3;
	/// <summary>
	/// Limit 5 holds from here through stage 5 floor 1.
	/// </summary>
	public static int STAGE4_FLOOR2_MIDDLE_ENEMY_POP_LIMIT = 5;
	public static	float STAGE4_FLOOR2_SMALL_ENEMY_POP_INTERVAL = 0.08f;
	public static	float STAGE4_FLOOR2_MIDDLE_ENEMY_POP_INTERVAL = 3.0f;

	public static int STAGE4_FLOOR3_SMALL_ENEMY_NUMBER = 450;
	public static int STAGE4_FLOOR3_MIDDLE_ENEMY_NUMBER = 8;
	public static int STAGE4_FLOOR3_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE4_FLOOR3_MIDDLE_ENEMY_START_POP_NUMBER = 2;
	public static int STAGE4_FLOOR3_MIDDLE_ENEMY_POP_LIMIT = 5;
	public static	float STAGE4_FLOOR3_SMALL_ENEMY_POP_INTERVAL = 0.05f;
	public static	float STAGE4_FLOOR3_MIDDLE_ENEMY_POP_INTERVAL = 3.0f;

	public static int STAGE4_FLOOR4_SMALL_ENEMY_NUMBER = 500;
	/// <summary>
	/// Start count 5 equals the limit 5, the first block where the start count reaches the limit;
	/// stage 5 floors 4 and 5 do the same at 6.
	/// </summary>
	public static int STAGE4_FLOOR4_MIDDLE_ENEMY_NUMBER = 14;
	public static int STAGE4_FLOOR4_SMALL_ENEMY_START_POP_NUMBER = 50;
	public static int STAGE4_FLOOR4_MIDDLE_ENEMY_START_POP_NUMBER = 5;
	public static int STAGE4_FLOOR4_MIDDLE_ENEMY_POP_LIMIT = 5;
	public static	float STAGE4_FLOOR4_SMALL_ENEMY_POP_INTERVAL = 0.05f;
	public static	float STAGE4_FLOOR4_MIDDLE_ENEMY_POP_INTERVAL = 3.0f;

	public static int STAGE4_FLOOR5_SMALL_ENEMY_NUMBER = 500;
	public static int STAGE4_FLOOR5_MIDDLE_ENEMY_NUMBER = 12;
	public static int STAGE4_FLOOR5_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE4_FLOOR5_MIDDLE_ENEMY_START_POP_NUMBER = 4;
	public static int STAGE4_FLOOR5_MIDDLE_ENEMY_POP_LIMIT = 5;
	public static	float STAGE4_FLOOR5_SMALL_ENEMY_POP_INTERVAL = 0.05f;
	public static	float STAGE4_FLOOR5_MIDDLE_ENEMY_POP_INTERVAL = 3.0f;

	public static int STAGE5_FLOOR1_SMALL_ENEMY_NUMBER = 500;
	public static int STAGE5_FLOOR1_MIDDLE_ENEMY_NUMBER = 8;
	/// <summary>
	/// 20 of 500, 4 percent, is the smallest share at start of any block.
	/// </summary>
	public static int STAGE5_FLOOR1_SMALL_ENEMY_START_POP_NUMBER = 20;
	public static int STAGE5_FLOOR1_MIDDLE_ENEMY_START_POP_NUMBER = 2;
	public static int STAGE5_FLOOR1_MIDDLE_ENEMY_POP_LIMIT = 5;
	public static	float STAGE5_FLOOR1_SMALL_ENEMY_POP_INTERVAL = 0.03f;
	public static	float STAGE5_FLOOR1_MIDDLE_ENEMY_POP_INTERVAL = 2.0f;

	public static int STAGE5_FLOOR2_SMALL_ENEMY_NUMBER = 550;
	public static int STAGE5_FLOOR2_MIDDLE_ENEMY_NUMBER = 14;
	public static int STAGE5_FLOOR2_SMALL_ENEMY_START_POP_NUMBER = 50;
	public static int STAGE5_FLOOR2_MIDDLE_ENEMY_START_POP_NUMBER = 4;
	/// <summary>
	/// Limit 6 covers stage 5 floors 2 to 5 and is the highest in the table.
	/// </summary>
	public static int STAGE5_FLOOR2_MIDDLE_ENEMY_POP_LIMIT = 6;
	public static	float STAGE5_FLOOR2_SMALL_ENEMY_POP_INTERVAL = 0.03f;
	/// <summary>
	/// Stage 5 is the only stage whose nonzero middle intervals differ between floors, running
	/// 2.0f, 1.5f, 1.2f, 1.2f, 1.5f.
	/// </summary>
	public static	float STAGE5_FLOOR2_MIDDLE_ENEMY_POP_INTERVAL = 1.5f;

	public static int STAGE5_FLOOR3_SMALL_ENEMY_NUMBER = 550;
	public static int STAGE5_FLOOR3_MIDDLE_ENEMY_NUMBER = 18;
	public static int STAGE5_FLOOR3_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE5_FLOOR3_MIDDLE_ENEMY_START_POP_NUMBER = 5;
	public static int STAGE5_FLOOR3_MIDDLE_ENEMY_POP_LIMIT = 6;
	public static	float STAGE5_FLOOR3_SMALL_ENEMY_POP_INTERVAL = 0.02f;
	public static	float STAGE5_FLOOR3_MIDDLE_ENEMY_POP_INTERVAL = 1.2f;

	public static int STAGE5_FLOOR4_SMALL_ENEMY_NUMBER = 600;
	/// <summary>
	/// Largest middle total in the table, 25, with the start count at the limit of 6.
	/// </summary>
	public static int STAGE5_FLOOR4_MIDDLE_ENEMY_NUMBER = 25;
	public static int STAGE5_FLOOR4_SMALL_ENEMY_START_POP_NUMBER = 50;
	public static int STAGE5_FLOOR4_MIDDLE_ENEMY_START_POP_NUMBER = 6;
	public static int STAGE5_FLOOR4_MIDDLE_ENEMY_POP_LIMIT = 6;
	/// <summary>
	/// 0.01f is the smallest interval in the table, shared by floors 4 and 5.
	/// </summary>
	public static	float STAGE5_FLOOR4_SMALL_ENEMY_POP_INTERVAL = 0.01f;
	public static	float STAGE5_FLOOR4_MIDDLE_ENEMY_POP_INTERVAL = 1.2f;

	public static int STAGE5_FLOOR5_SMALL_ENEMY_NUMBER = 600;
	/// <summary>
	/// Floor 5 lowers the middle total from 25 to 23, raises the small start count from 50 to 100
	/// and sets the middle interval back to 1.5f; all other values match floor 4.
	/// </summary>
	public static int STAGE5_FLOOR5_MIDDLE_ENEMY_NUMBER = 23;
	public static int STAGE5_FLOOR5_SMALL_ENEMY_START_POP_NUMBER = 100;
	public static int STAGE5_FLOOR5_MIDDLE_ENEMY_START_POP_NUMBER = 6;
	public static int STAGE5_FLOOR5_MIDDLE_ENEMY_POP_LIMIT = 6;
	public static	float STAGE5_FLOOR5_SMALL_ENEMY_POP_INTERVAL = 0.01f;
	public static	float STAGE5_FLOOR5_MIDDLE_ENEMY_POP_INTERVAL = 1.5f;

	/// <summary>
	/// One point value for middle enemies; no small-enemy or per-stage point field exists among
	/// these.
	/// </summary>
	public static int MIDDLE_ENEMY_POINT = 5;

	// ダブルタップと判定する時間
	public static float DOUBLE_TAP_INTERVAL = 0.3f;

	//移動する座標の上限
	public static float[] MAX_POSITION = new float[2]{1.0f, 2.14f};
	//移動する座標の下限
	public static float[] MIN_POSITION = new float[2]{-1.0f,-0.88f};
	
	//移動する座標の上限
	public static float[] SMALL_ENEMY_MAX_POSITION = new float[2]{1.6f, 2.2f};
	//移動する座標の下限
	public static float[] SMALL_ENEMY_MIN_POSITION = new float[2]{-1.6f,-0.95f};

	//移動する座標の上限
	public static float[] MIDDLE_ENEMY_MAX_POSITION = new float[2]{0.8f, 1.95f};
	//移動する座標の下限
	public static float[] MIDDLE_ENEMY_MIN_POSITION = new float[2]{-0.8f,-0.67f};

	
	//移動する座標の上限
	public static float[] BOSS_MAX_POSITION = new float[2]{0.63f, 1.77f};
	//移動する座標の下限
	public static float[] BOSS_MIN_POSITION = new float[2]{-0.63f,-0.57f};

	
	//移動する座標の上限
	public static float[] WYVERN_MAX_POSITION = new float[2]{0.5f, 1.41f};
	//移動する座標の下限
	public static float[] WYVERN_MIN_POSITION = new float[2]{-0.5f,-0.47f};

	
	//移動する座標の上限
	public static float[] DULLAHAN_MAX_POSITION = new float[2]{0.5f, 1.77f};
	//移動する座標の下限
	public static float[] DULLAHAN_MIN_POSITION = new float[2]{-0.5f,-0.47f};

	
	//移動する座標の上限
	public static float[] PLANARIA_MAX_POSITION = new float[2]{0.7f, 1.8f};
	//移動する座標の下限
	public static float[] PLANARIA_MIN_POSITION = new float[2]{-0.7f,-0.26f};

	
	//移動する座標の上限
	public static float[] WITCH_MAX_POSITION = new float[2]{0.6f, 1.5f};
	//移動する座標の下限
	public static float[] WITCH_MIN_POSITION = new float[2]{-0.6f,-0.35f};

	//敵の出現位置の範囲
	public static float[] POP_LIMIT = new float[2]{-0.4f, 0.4f};

	//プレイヤー防御力軽減必要値
	public static int EFFECT_MITIGATION_STAGE1 = 150;
	//プレイヤー防御力軽減値
	public static int EFFECT_MITIGATION_STAGE1_PERCENT = 60;

	//プレイヤー防御力軽減必要値
	public static int EFFECT_MITIGATION_STAGE2 = 200;
	//プレイヤー防御力軽減値
	public static int EFFECT_MITIGATION_STAGE2_PERCENT = 40;
	
	//プレイヤー防御力軽減必要値
	public static int EFFECT_MITIGATION_STAGE3 = 300;
	//プレイヤー防御力軽減値
	public static int EFFECT_MITIGATION_STAGE3_PERCENT = 10;

	/// <summary>
	/// Experience and gold caps are int; 999999999 and 1999999999 both fit under int.MaxValue,
	/// 2147483647, leaving 147483648 of headroom above LIMIT_GOLD before unchecked int addition
	/// wraps negative.
	/// </summary>
	public static int LIMIT_EXP = 999999999;
	public static int LIMIT_GOLD = 1999999999;
	/// <summary>
	/// The literal has 18 nines and no suffix, so C# types it as long because it exceeds both int
	/// and uint; it stays below long.MaxValue of about 9.22e18.
	/// </summary>
	public static long LIMIT_TOTAL_GOLD = 999999999999999999;

	/// <summary> 通常攻撃のヒット判定の時間</summary>
	public static float NORMAL_ATTACK_HIT_INTERVAL = 0.05f;

	/// <summary> SA1の倍率</summary>
	public static float SA1_ATTACK_POWER = 3.5f;
	/// <summary> SA2の倍率</summary>
	public static float SA2_ATTACK_POWER = 6.0f;
	/// <summary> SA3の倍率</summary>
	public static float SA3_ATTACK_POWER = 3.0f;
	/// <summary> SA4の倍率</summary>
	public static float SA4_ATTACK_POWER = 2.0f;

	//歩行スピードの増加
	/// <summary> PBAOEオプション効果ランク1</summary>
	public static float SA_PBAOE_OPTION1_RANK1 = 0.8f;
	/// <summary> PBAOEオプション効果ランク2</summary>
	public static float SA_PBAOE_OPTION1_RANK2 = 1.0f;
	/// <summary> PBAOEオプション効果ランク3</summary>
	public static float SA_PBAOE_OPTION1_RANK3 = 1.2f;

	//被ダメージの増加
	/// <summary> CONEAOEオプション効果ランク1</summary>
	public static float SA_CONEAOE_OPTION1_RANK1 = 0.5f;
	/// <summary> CONEAOEオプション効果ランク2</summary>
	public static float SA_CONEAOE_OPTION1_RANK2 = 0.75f;
	/// <summary> CONEAOEオプション効果ランク3</summary>
	public static float SA_CONEAOE_OPTION1_RANK3 = 1.0f;
	//重複は1つ。新の効果は別レベルの効果を上書き
	//同じ攻撃力アップは重複しない(新しい方)

	//リーフ回復
	/// <summary> CONEAOEオプション効果ランク1</summary>
	public static float SA_CONEAOE_OPTION2_RANK1 = 1.0f;
	/// <summary> CONEAOEオプション効果ランク2</summary>
	public static float SA_CONEAOE_OPTION2_RANK2 = 2.0f;
	/// <summary> CONEAOEオプション効果ランク3</summary>
	public static float SA_CONEAOE_OPTION2_RANK3 = 3.0f;

	/// <summary> 巨大化オプション効果ランク1</summary>
	public static float SA_GIANT_OPTION1_RANK1 = 1.2f;
	/// <summary> 巨大化オプション効果ランク2</summary>
	public static float SA_GIANT_OPTION1_RANK2 = 1.5f;
	/// <summary> 巨大化オプション効果ランク3</summary>
	public static float SA_GIANT_OPTION1_RANK3 = 2.0f;

	/// <summary> 巨大化オプション効果ランク1</summary>
	public static float SA_GIANT_OPTION2_RANK1 = 1.5f;
	/// <summary> 巨大化オプション効果ランク2</summary>
	public static float SA_GIANT_OPTION2_RANK2 = 2.0f;
	/// <summary> 巨大化オプション効果ランク3</summary>
	public static float SA_GIANT_OPTION2_RANK3 = 3.0f;

	/// <summary> 巨大化開始時間に変更する時間</summary>
	public static float SA_GIANT_START_CHANGE_TIME = 15;
	/// <summary> 巨大化で増加する大きさ</summary>
	public static float SA_GIANT_ADD_SIZE = 0.05f;

	/// <summary> 巨大化で増加するステータス増加値</summary>
	public static float SA_GIANT_ADD_STATUS = 0.05f;

	/// <summary> 攻撃チャージの時間</summary>
	public static float SA_CHAGE_TIME = 10.0f;

	/// <summary>
	/// One interval shared by name with no stage or floor split, unlike the spawn intervals at the
	/// top of the class.
	/// </summary>
	public static float MOB_ATTACK_INTERVAL = 1.0f;

	//ショップ
	public static string SHOP_STATUS_MSG_WEAPON_JA = "【こうげきりょく】\r\n";
	/// <summary>
	/// Shop strings come in pairs that differ only by the JA or EN suffix; each header ends in CR
	/// LF, so text appended after it starts on a new line.
	/// </summary>
	public static string SHOP_STATUS_MSG_WEAPON_EN = "【Attack Power】\r\n";
	public static string SHOP_STATUS_MSG_TALISMAN_JA = "【シールドパワー】\r\n";
	public static string SHOP_STATUS_MSG_TALISMAN_EN = "【Shield Power】\r\n";
	public static string SHOP_STATUS_MSG_AMULET_JA = "【ひっさつわざ】\r\n";
	public static string SHOP_STATUS_MSG_AMULET_EN = "【Skill】\r\n";
	public static string SHOP_STATUS_MSG_CRYSTAL_JA = "【クリスタル】\r\n";
	public static string SHOP_STATUS_MSG_CRYSTAL_EN = "【Crystal】\r\n";
	public static string SHOP_STATUS_MSG_GOLD_JA = "【ゴールド】\r\n";
	public static string SHOP_STATUS_MSG_GOLD_EN = "【Gold】\r\n";
	
	/// <summary>
	/// Amulet effect names have no line break at either end. For example, the Skill header, then
	/// Beam, then the attack-area option join as "【Skill】", CR LF, "【Beam】", CR LF, "Attack Area
	/// UP": three lines.
	/// </summary>
	public static string SHOP_STATUS_MSG_RUBY_AMULET_JA = "【自分中心爆発】";
	public static string SHOP_STATUS_MSG_RUBY_AMULET_EN = "【Point Blank Explosion】";
	public static string SHOP_STATUS_MSG_OBSIDIAN_AMULET_JA = "【前方ブラックホール】";
	public static string SHOP_STATUS_MSG_OBSIDIAN_AMULET_EN = "【Front Black Hole】";
	public static string SHOP_STATUS_MSG_SAPPHIRE_AMULET_JA = "【ビーム】";
	public static string SHOP_STATUS_MSG_SAPPHIRE_AMULET_EN = "【Beam】";
	public static string SHOP_STATUS_MSG_DIAMOND_AMULET_JA = "【巨大化】";
	public static string SHOP_STATUS_MSG_DIAMOND_AMULET_EN = "【Giant】";

	/// <summary>
	/// Each option string begins with CR LF, so several can be appended in a row and each lands on
	/// its own line.
	/// </summary>
	public static string SHOP_STATUS_MSG_ATTACK_AREA_JA = "\r\n攻撃範囲アップ";
	public static string SHOP_STATUS_MSG_ATTACK_AREA_EN = "\r\nAttack Area UP";
	public static string SHOP_STATUS_MSG_ATTACK_NUMBER_JA = "\r\n攻撃回数アップ";
	public static string SHOP_STATUS_MSG_ATTACK_NUMBER_EN = "\r\nNumber of Attacks UP";
	public static string SHOP_STATUS_MSG_ATTACK_DURATION_JA = "\r\n持続時間アップ";
	public static string SHOP_STATUS_MSG_ATTACK_DURATION_EN = "\r\nDuration UP";
	public static string SHOP_STATUS_MSG_SIZE_JA = "\r\n大きさアップ";
	public static string SHOP_STATUS_MSG_SIZE_EN = "\r\nSIZE UP";
	public static string SHOP_STATUS_MSG_ALL_STATUS_JA = "\r\n全ステータスアップ";
	public static string SHOP_STATUS_MSG_ALL_STATUS_EN = "\r\nAll Status UP";
	
	//ショップのエラー
	public static string SHOP_ERR_MSG_NOMONEY_JA = "おきゃくさん！\r\nおかねたりないよ！";
	/// <summary>
	/// Each error text splits into two lines at its CR LF in both languages.
	/// </summary>
	public static string SHOP_ERR_MSG_NOMONEY_EN = "Hey！\r\n not enough money！";
	public static string SHOP_ERR_MSG_CRYSTAL_JA = "おきゃくさん！\r\nクリスタルがたりないよ！";
	public static string SHOP_ERR_MSG_CRYSTAL_EN = "Hey！\r\n not enough crystal！";
	public static string SHOP_ERR_MSG_DAILY_JA = "おきゃくさん！\r\nこれは1日1回だよ！";
	public static string SHOP_ERR_MSG_DAILY_EN = "Hey！\r\n only once a day！";

	//ショップの確認
	public static string SHOP_CONFIRMATION_MSG_JA = "所持ゴールドの上限を超えています。\r\n超えた分は反映されません。\r\nそれでも購入しますか？";
	/// <summary>
	/// The EN confirmation is a single line, while the JA one splits into three lines at its CR LF
	/// breaks.
	/// </summary>
	public static string SHOP_CONFIRMATION_MSG_EN = "Exceeding the maximum limit for gold possessed. The exceeding gold ration will not be counted. Purchase anyway?";

	//図鑑
	/// <summary> 聖樹の根っこ上昇値</summary>
	public static float COLLECTION_BUFF_HP = 0.01f;
	/// <summary>
	/// Each collection entry has four fields: a fraction, a name, and text placed before and after
	/// the figure. If 0.01f is multiplied by 100 for display, the entry reads as the start text,
	/// then 1, then the end text.
	/// </summary>
	public static string COLLECTION_BUFF_HP_NAME = "聖樹の根っこ";
	public static string COLLECTION_BUFF_HP_EFFECT_DISPLAY_START = "最大HP";
	public static string COLLECTION_BUFF_HP_EFFECT_DISPLAY_END = "％アップ";
	
	/// <summary> 月のかけらの上昇値</summary>
	public static float COLLECTION_BUFF_SP = 0.01f;
	public static string COLLECTION_BUFF_SP_NAME = "月のかけら";
	public static string COLLECTION_BUFF_SP_EFFECT_DISPLAY_START = "最大SP";
	public static string COLLECTION_BUFF_SP_EFFECT_DISPLAY_END = "％アップ";

	/// <summary> 星のかけららの上昇値</summary>
	public static float COLLECTION_BUFF_SPREG = 0.005f;
	/// <summary>
	/// 0.005f is half the HP and SP step, 0.5 as a percentage.
	/// </summary>
	public static string COLLECTION_BUFF_SPREG_NAME = "星のかけら";
	public static string COLLECTION_BUFF_SPREG_EFFECT_DISPLAY_START = "SP回復量";
	public static string COLLECTION_BUFF_SPREG_EFFECT_DISPLAY_END = "％アップ";

	/// <summary> パワーナッツの上昇値</summary>
	public static float COLLECTION_BUFF_ATK = 0.01f;
	public static string COLLECTION_BUFF_ATK_NAME = "パワーナッツ";
	public static string COLLECTION_BUFF_ATK_EFFECT_DISPLAY_START = "攻撃力";
	public static string COLLECTION_BUFF_ATK_EFFECT_DISPLAY_END = "％アップ";

	/// <summary> 金のキノコの上昇値</summary>
	public static float COLLECTION_BUFF_SA = 0.003f;
	/// <summary>
	/// 0.003f, 0.3 as a percentage, is shared only with the buy-price entry and is the smallest
	/// step among the collection values.
	/// </summary>
	public static string COLLECTION_BUFF_SA_NAME = "金のキノコ";
	public static string COLLECTION_BUFF_SA_EFFECT_DISPLAY_START = "必殺技威力";
	public static string COLLECTION_BUFF_SA_EFFECT_DISPLAY_END = "％アップ";
	/// <summary> 銀のキノコの上昇値</summary>
	public static float COLLECTION_BUFF_SACHA= 0.005f;
	public static string COLLECTION_BUFF_SACHA_NAME = "銀のキノコ";
	public static string COLLECTION_BUFF_SACHA_EFFECT_DISPLAY_START = "必殺技チャージ時間";
	/// <summary>
	/// This end text and the buy-price one describe a decrease, while every other entry's end text
	/// describes an increase; the fraction itself is positive in every case.
	/// </summary>
	public static string COLLECTION_BUFF_SACHA_EFFECT_DISPLAY_END = "%ダウン";
	
	/// <summary> 青い鳥の羽根の上昇値</summary>
	public static float COLLECTION_BUFF_EXP= 0.01f;
	public static string COLLECTION_BUFF_EXP_NAME = "青い鳥の羽根";
	public static string COLLECTION_BUFF_EXP_EFFECT_DISPLAY_START = "取得経験値";
	public static string COLLECTION_BUFF_EXP_EFFECT_DISPLAY_END = "％アップ";
	
	/// <summary> 金のヘビの抜け殻の上昇値</summary>
	public static float COLLECTION_BUFF_GOLD= 0.01f;
	public static string COLLECTION_BUFF_GOLD_NAME = "金のヘビの抜け殻";
	public static string COLLECTION_BUFF_GOLD_EFFECT_DISPLAY_START = "取得ゴールド";
	public static string COLLECTION_BUFF_GOLD_EFFECT_DISPLAY_END = "％アップ";
	
	/// <summary> 四つ葉のクローバーの上昇値</summary>
	public static float COLLECTION_BUFF_ITEM= 0.01f;
	public static string COLLECTION_BUFF_ITEM_NAME = "四つ葉のクローバー";
	public static string COLLECTION_BUFF_ITEM_EFFECT_DISPLAY_START = "アイテム取得確率";
	public static string COLLECTION_BUFF_ITEM_EFFECT_DISPLAY_END = "％アップ";

	/// <summary> 幻獣の牙の上昇値</summary>
	public static float COLLECTION_BUFF_BUY_PRICE = 0.003f;
	/// <summary>
	/// Ten collection entries in all, each with a positive fraction and only Japanese names and
	/// display text, unlike the JA and EN pairs used by the shop and tutorial strings.
	/// </summary>
	public static string COLLECTION_BUFF_BUY_PRICE_NAME = "幻獣の牙";
	public static string COLLECTION_BUFF_BUY_PRICE_EFFECT_DISPLAY_START = "装備買値";
	public static string COLLECTION_BUFF_BUY_PRICE_EFFECT_DISPLAY_END = "％ダウン";

	//////////////////////チュートリアルテキスト//////////////////////////
	
	//町0
	public static float TUTORIAL0_MARY_POS_X = 144;
	/// <summary>
	/// Town steps 0 to 6 each hold the same eight layout floats plus a JA and EN text; no unit or
	/// anchor is stated here, so meaning comes from whatever reads them.
	/// </summary>
	public static float TUTORIAL0_MARY_POS_Y = -102;
	/// <summary>
	/// The upper-case F suffix is treated the same as f, so 0.3F is a float literal.
	/// </summary>
	public static float TUTORIAL0_MARY_SCALE_X = 0.3F;
	public static float TUTORIAL0_MARY_SCALE_Y = 0.3F;
	public static float TUTORIAL0_POINTER_POS_X = -137;
	public static float TUTORIAL0_POINTER_POS_Y = -178;
	public static float TUTORIAL0_TEXTBOX_POS_X = 0;
	public static float TUTORIAL0_TEXTBOX_POS_Y = 123;
	/// <summary>
	/// The JA text breaks into three lines at CR LF, while the EN text has no breaks.
	/// </summary>
	public static string TUTORIAL0_TEXT_JA = "なにボケっと突っ立ってんのよ。\r\nさっさと森に行きましょ！\r\n左下の「ぼうけん」を押すのよ。";
	public static string TUTORIAL0_TEXT_EN = "What are you doing just standing there?Quickly, let's go to the forest!We're looking for the「adventure」on the bottom left.";

	
	//町1
	public static float TUTORIAL1_MARY_POS_X = -144;
	public static float TUTORIAL1_MARY_POS_Y = -102;
	/// <summary>
	/// Scale X -0.3F and position X -144 mirror step 0's 0.3F and 144; if applied as a Unity local
	/// scale, a negative X flips the image horizontally.
	/// </summary>
	public static float TUTORIAL1_MARY_SCALE_X = -0.3F;
	public static float TUTORIAL1_MARY_SCALE_Y = 0.3F;
	/// <summary>
	/// Step 1's pointer differs from the rest: step 0 uses -137, -178, and steps 2 to 6 all use 0,
	/// -178.
	/// </summary>
	public static float TUTORIAL1_POINTER_POS_X = 79;
	public static float TUTORIAL1_POINTER_POS_Y = -10;
	/// <summary>
	/// Text box position 0, 123 is the same in every town step.
	/// </summary>
	public static float TUTORIAL1_TEXTBOX_POS_X = 0;
	public static float TUTORIAL1_TEXTBOX_POS_Y = 123;
	public static string TUTORIAL1_TEXT_JA = "ちょっと、どこ行くのよ！\r\n『ロングリーフの森』はここよ！";
	public static string TUTORIAL1_TEXT_EN = "Hey, where are you going?\r\n「Longleaf Forest」 is over here!";

	//町2
	public static float TUTORIAL2_MARY_POS_X = 144;
	/// <summary>
	/// Steps 2 to 6 carry identical layout values, 144, -102, 0.3F, 0.3F, 0, -178, 0 and 123, and
	/// differ only in text.
	/// </summary>
	public static float TUTORIAL2_MARY_POS_Y = -102;
	public static float TUTORIAL2_MARY_SCALE_X = 0.3F;
	public static float TUTORIAL2_MARY_SCALE_Y = 0.3F;
	public static float TUTORIAL2_POINTER_POS_X = 0;
	public static float TUTORIAL2_POINTER_POS_Y = -178;
	public static float TUTORIAL2_TEXTBOX_POS_X = 0;
	public static float TUTORIAL2_TEXTBOX_POS_Y = 123;
	public static string TUTORIAL2_TEXT_JA = "このお店で装備を整えていきましょう";
	public static string TUTORIAL2_TEXT_EN = "Lily, let's get equipped at the shop before we go!";

	//町3
	public static float TUTORIAL3_MARY_POS_X = 144;
	public static float TUTORIAL3_MARY_POS_Y = -102;
	public static float TUTORIAL3_MARY_SCALE_X = 0.3F;
	public static float TUTORIAL3_MARY_SCALE_Y = 0.3F;
	public static float TUTORIAL3_POINTER_POS_X = 0;
	public static float TUTORIAL3_POINTER_POS_Y = -178;
	public static float TUTORIAL3_TEXTBOX_POS_X = 0;
	public static float TUTORIAL3_TEXTBOX_POS_Y = 123;
	public static string TUTORIAL3_TEXT_JA = "リリー、あなたの装備じゃ心もとないわ、ここでもっと強い武器が買えるわよ。";
	public static string TUTORIAL3_TEXT_EN = "Lily, your equipment is unreliable. You can buy stronger weapons here.";

	//町4
	public static float TUTORIAL4_MARY_POS_X = 144;
	public static float TUTORIAL4_MARY_POS_Y = -102;
	public static float TUTORIAL4_MARY_SCALE_X = 0.3F;
	public static float TUTORIAL4_MARY_SCALE_Y = 0.3F;
	public static float TUTORIAL4_POINTER_POS_X = 0;
	public static float TUTORIAL4_POINTER_POS_Y = -178;
	public static float TUTORIAL4_TEXTBOX_POS_X = 0;
	public static float TUTORIAL4_TEXTBOX_POS_Y = 123;
	public static string TUTORIAL4_TEXT_JA = "値段の高いタリスマンを装備すると、シールドパワーが増加するわ！\r\n強いモンスターと闘う時には良いタリスマンが必要よ。";
	public static string TUTORIAL4_TEXT_EN = "If you equip high-priced talismans, your shield power will increase! Good talismans are essential for when you fight strong monsters.";
	
	//町5
	public static float TUTORIAL5_MARY_POS_X = 144;
	public static float TUTORIAL5_MARY_POS_Y = -102;
	public static float TUTORIAL5_MARY_SCALE_X = 0.3F;
	public static float TUTORIAL5_MARY_SCALE_Y = 0.3F;
	public static float TUTORIAL5_POINTER_POS_X = 0;
	public static float TUTORIAL5_POINTER_POS_Y = -178;
	public static float TUTORIAL5_TEXTBOX_POS_X = 0;
	public static float TUTORIAL5_TEXTBOX_POS_Y = 123;
	public static string TUTORIAL5_TEXT_JA = "装備するアミュレットを変更すると、違う必殺技が使えるわ。\r\nアミュレットはLv5まで強化することができるわよ！";
	public static string TUTORIAL5_TEXT_EN = "If you change your equipped amulet, you can use a different special move. You can strengthen amulets up to level 5!";
	
	//町6
	public static float TUTORIAL6_MARY_POS_X = 144;
	public static float TUTORIAL6_MARY_POS_Y = -102;
	public static float TUTORIAL6_MARY_SCALE_X = 0.3F;
	public static float TUTORIAL6_MARY_SCALE_Y = 0.3F;
	public static float TUTORIAL6_POINTER_POS_X = 0;
	public static float TUTORIAL6_POINTER_POS_Y = -178;
	public static float TUTORIAL6_TEXTBOX_POS_X = 0;
	public static float TUTORIAL6_TEXTBOX_POS_Y = 123;
	public static string TUTORIAL6_TEXT_JA = "クリスタルを購入すれば、おみせで使えるゴールドに換金できるわよ。";
	public static string TUTORIAL6_TEXT_EN = "If you purchase crystals, you can turn them into gold that can be used in the shop.";
	
	//戦闘0
	public static float BATTLE_TUTORIAL_MARY_POS_Y = -246;
	/// <summary>
	/// Battle steps share one Y position and one Y scale through these two fields, while each of
	/// steps 0 to 8 has its own X scale and X position.
	/// </summary>
	public static float BATTLE_TUTORIAL_MARY_SCALE_Y = 1F;
	
	/// <summary>
	/// Steps 0 to 3 use scale 1F at position 140, and steps 4 to 8 use -1F at -140, mirrored the
	/// same way as town step 1.
	/// </summary>
	public static float BATTLE_TUTORIAL0_MARY_SCALE_X = 1F;
	public static float BATTLE_TUTORIAL0_MARY_POS_X = 140;
	public static string BATTLE_TUTORIAL0_TEXT_JA = "リリー、よく聞いて。\r\nこれから戦いを教えるわ。";
	public static string BATTLE_TUTORIAL0_TEXT_EN = "Lily, listen carefully. I'm going to teach you about battles.";
	//戦闘1
	public static float BATTLE_TUTORIAL1_MARY_SCALE_X = 1F;
	public static float BATTLE_TUTORIAL1_MARY_POS_X = 140;
	public static string BATTLE_TUTORIAL1_TEXT_JA = "まずは移動方法よ。\r\n画面をタップしながらスライドさせると、その方向に移動するの。";
	public static string BATTLE_TUTORIAL1_TEXT_EN = "First, how to move.\r\nIf you tap and slide across the screen, you'll move in that direction.";
	//戦闘2
	public static float BATTLE_TUTORIAL2_MARY_SCALE_X = 1F;
	public static float BATTLE_TUTORIAL2_MARY_POS_X = 140;
	public static string BATTLE_TUTORIAL2_TEXT_JA = "次は攻撃方法！\r\n移動中に敵に体当たりするとダメージを与えることができるわ。";
	public static string BATTLE_TUTORIAL2_TEXT_EN = "Next is how to attack!\r\nIf you ram into enemies while moving, you can inflict damage.";
	//戦闘3
	public static float BATTLE_TUTORIAL3_MARY_SCALE_X = 1F;
	public static float BATTLE_TUTORIAL3_MARY_POS_X = 140;
	public static string BATTLE_TUTORIAL3_TEXT_JA = "さらに移動中や攻撃中は力がたまり続けていくのよ。\r\n力がたまり、体が黄色くなったらダブルタップで必殺技よ！";
	public static string BATTLE_TUTORIAL3_TEXT_EN = "Also, while moving or attacking, your power will continuously accumulate. When your power has accumulated and your body becomes yellow, you can double tap to use your special move!";
	//戦闘4
	public static float BATTLE_TUTORIAL4_MARY_SCALE_X = -1F;
	/// <summary>
	/// Step 4 is the first battle step with the negative X scale and position, which then hold
	/// through step 8.
	/// </summary>
	public static float BATTLE_TUTORIAL4_MARY_POS_X = -140;
	public static string BATTLE_TUTORIAL4_TEXT_JA = "攻撃方法の次は防御方法。\r\nこのシールドボタンをタップするとシールドが張られるわ！";
	public static string BATTLE_TUTORIAL4_TEXT_EN = "Next about attacks is how to defend.\r\nTap the shield button to use your shield!";
	//戦闘5
	public static float BATTLE_TUTORIAL5_MARY_SCALE_X = -1F;
	public static float BATTLE_TUTORIAL5_MARY_POS_X = -140;
	public static string BATTLE_TUTORIAL5_TEXT_JA = "最後に上のゲージを説明するわ。\r\nこの青いゲージがシールドパワーよ。シールドパワーは攻撃を受けるか、\r\n時間経過で減っていくわ。";
	public static string BATTLE_TUTORIAL5_TEXT_EN = "Finally, I'll explain the gauge above.\r\nThis blue gauge is your shield power. Your shield power can take attacks, but it will decrease as time passes.";
	//戦闘6
	public static float BATTLE_TUTORIAL6_MARY_SCALE_X = -1F;
	public static float BATTLE_TUTORIAL6_MARY_POS_X = -140;
	public static string BATTLE_TUTORIAL6_TEXT_JA = "シールドが無い状態で攻撃を受けるとＨＰバーが減るので注意して！\r\nシールドパワーが無くなっても、一定時間が経過するとまた回復するわよ。";
	public static string BATTLE_TUTORIAL6_TEXT_EN = "If you're attacked when you don't have your shield, your HP bar will decrease, so watch out! Even if you have no shield power left, after a certain amount of time it will be restored. ";
	//戦闘7
	public static float BATTLE_TUTORIAL7_MARY_SCALE_X = -1F;
	public static float BATTLE_TUTORIAL7_MARY_POS_X = -140;
	public static string BATTLE_TUTORIAL7_TEXT_JA = "この緑のゲージがＨＰゲージよ。これが無くなると倒れるから気を付けて！";
	public static string BATTLE_TUTORIAL7_TEXT_EN = "This green gauge is your HP gauge.\r\nIf it runs out you will faint, so be careful!";
	//戦闘8
	public static float BATTLE_TUTORIAL8_MARY_SCALE_X = -1F;
	public static float BATTLE_TUTORIAL8_MARY_POS_X = -140;
	public static string BATTLE_TUTORIAL8_TEXT_JA = "この赤いゲージを見て！\r\nこれがステージの進捗よ！\r\nこのゲージを０にすれば次のステージへ行けるわ。頑張って！";
	public static string BATTLE_TUTORIAL8_TEXT_EN = "Take a look at this red gauge! This is your stage progress! If you get this gauge to zero, you can progress to the next stage. Good luck!";
	
	/// <summary>
	/// Step 9 has text only; no scale or position field carries a 9 in its name.
	/// </summary>
	public static string BATTLE_TUTORIAL9_TEXT_JA = "リリー、なんだか嫌な予感がするわ。\r\n一旦町へ戻りましょう。";
	public static string BATTLE_TUTORIAL9_TEXT_EN = "Lily, I have a bad feeling about this. Let's go back to the town for a moment.";
	
	//リーフに負けた時のパワーアップ係数
	public static int REWARD_POWER = 5;
	/// <summary>
	/// Both reward values are ints, so a percentage built from 20 in integer arithmetic truncates;
	/// for example 7 * 20 / 100 gives 1, not 1.4.
	/// </summary>
	public static int REWARD_PERCENT = 20;
	
	///クリスタルを購入するのに必要とされている数
	public static int CRYSTAL_REQUIRED_NUMBER = 5;

	/// <summary> 表示できる最大クリスタル数</summary>
	public static int CRYSTAL_DISPLAY_LIMIT = 9999;

	//ゴールド売却表示
	public static string ITEM_STORE_MSG_JA = "またのおこしを\r\nおまちしております。";
	/// <summary>
	/// The JA text breaks before its second line at CR LF, while the EN text is a single line.
	/// </summary>
	public static string ITEM_STORE_MSG_EN = "Thank you.Please come back again.";

	/// <summary>
	/// Nested inside Constant, so it is written Constant.EQUIP_TYPE elsewhere; with no explicit
	/// values WEAPON is 0, TALISMAN 1 and AMULET 2, and inserting a member before AMULET would
	/// shift AMULET's number.
	/// </summary>
	public enum EQUIP_TYPE {
		WEAPON,
		TALISMAN,
		AMULET
	};
	
#region
	//使いまわせる定数
	public static string PLAYERPREFS_BGM = "Monsma_sound";
	/// <summary>
	/// If these two strings serve as PlayerPrefs keys, renaming one means values saved under the
	/// old key are no longer found by the new name.
	/// </summary>
	public static string PLAYERPREFS_SE = "Monsma_se";
	/// <summary>
	/// Scene names are plain strings; if passed to Unity's load-by-name, each must match a scene's
	/// name exactly, including case.
	/// </summary>
	public static string SCENE_TITLE = "Title";
	public static string SCENE_TOWN = "Town";
	public static string SCENE_BATTLE = "Battle";
	public static string SCENE_RESULT = "Result";
	public static string SCENE_ENDING = "Ending";
#endregion
}
