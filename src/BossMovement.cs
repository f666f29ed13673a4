/*
 * Moves the boss around its arena. While play is on and the boss floor is active, it stands still
 * whenever BossManager reports an attack. Otherwise it waits a random time drawn from
 * waitingTimeRange, picks a random point inside the area chosen by movement_area, and moves there
 * at BossManager.speed until it arrives exactly. Each frame it clamps the boss back into the area
 * before any waiting or moving, and type2_movement_status shows the current phase to other
 * scripts.
 */
using UnityEngine;

/// <summary>
/// ボスの移動。攻撃していない間だけ、止まる→範囲内のランダムな地点へ移動する、を繰り返す。
/// 攻撃中はATTACKINGになり、EvileyeAttackActionはWAITINGの間だけ攻撃の時間を数える。
/// </summary>
public class BossMovement : MonoBehaviour
{
	private BossManager bossManager;

	private BattleManager battleManager;

	//止まってる時間の範囲
	public float[] waitingTimeRange;

	//止まってる時間
	private float waitingTime;

	//時間カウント
	private float waitingCount;

	//移動判定(trueで目標地点へ移動中)
	public bool movementFlg;

	public Vector3 moveDestination;

	//移動範囲
	private float[] maxPosition;
	private float[] minPosition;

	public enum MOVEMENT_AREA
	{
		BOSS,
		DULLAHAN,
		WITCH,
		PLANARIA,
		WYVERN
	}
	public MOVEMENT_AREA movement_area;

	public enum TYPE2_MOVEMENT_STATUS
	{
		WAITING,
		MOVING,
		ATTACKING
	}
	public TYPE2_MOVEMENT_STATUS type2_movement_status;

	void Start()
	{
		bossManager = GetComponent<BossManager>();
		battleManager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();

		// Each area pair holds x bounds at index 0 and y bounds at index 1. Corner and
		// DecideDestination both index them that way.
		switch (movement_area)
		{
			case MOVEMENT_AREA.BOSS:
				maxPosition = Constant.BOSS_MAX_POSITION;
				minPosition = Constant.BOSS_MIN_POSITION;
				break;
			case MOVEMENT_AREA.DULLAHAN:
				maxPosition = Constant.DULLAHAN_MAX_POSITION;
				minPosition = Constant.DULLAHAN_MIN_POSITION;
				break;
			case MOVEMENT_AREA.WITCH:
				maxPosition = Constant.WITCH_MAX_POSITION;
				minPosition = Constant.WITCH_MIN_POSITION;
				break;
			case MOVEMENT_AREA.PLANARIA:
				maxPosition = Constant.PLANARIA_MAX_POSITION;
				minPosition = Constant.PLANARIA_MIN_POSITION;
				break;
			case MOVEMENT_AREA.WYVERN:
				maxPosition = Constant.WYVERN_MAX_POSITION;
				minPosition = Constant.WYVERN_MIN_POSITION;
				break;
		}

		// waitingTimeRange must have at least two entries. The float Random.Range includes both
		// ends.
		waitingTime = Random.Range(waitingTimeRange[0], waitingTimeRange[1]);
	}

	void Update()
	{
		if (battleManager.game_status == BattleManager.GAME_STATUS.PLAYING
				&& battleManager.boss_floor_status == BattleManager.BOSS_FLOOR_STATUS.BOSS)
		{
			// 攻撃中は動かない
			if (bossManager.boss_attack_status == BossManager.BOSS_ATTACK_STATUS.ATTACK)
			{
				// Returning here skips Corner and freezes waitingCount, so the wait timer resumes
				// where it stopped after the attack.
				type2_movement_status = TYPE2_MOVEMENT_STATUS.ATTACKING;
				return;
			}

			Corner();

			if (!movementFlg)
			{
				type2_movement_status = TYPE2_MOVEMENT_STATUS.WAITING;
				waitingCount += Time.deltaTime;
				// Example: with waitingTime 1.5 at 60 fps, about 90 frames pass before a new
				// destination is picked.
				if (waitingCount >= waitingTime)
				{
					waitingCount = 0;
					DecideDestination();
					movementFlg = true;
				}
			}
			else
			{
				type2_movement_status = TYPE2_MOVEMENT_STATUS.MOVING;
				// MoveTowards never overshoots, so the boss eventually lands exactly on
				// moveDestination.
				transform.position = Vector3.MoveTowards(transform.position, moveDestination, bossManager.speed * Time.deltaTime);

				// 到着したら次の停止時間を決める
				if (transform.position == moveDestination)
				{
					movementFlg = false;
					waitingTime = Random.Range(waitingTimeRange[0], waitingTimeRange[1]);
				}
			}
		}
	}

	//移動範囲内のランダムな目標地点を決める
	private void DecideDestination()
	{
		// x and y are drawn independently within the area, and z is kept at 0 to match Corner.
		moveDestination = new Vector3(Random.Range(minPosition[0], maxPosition[0]), Random.Range(minPosition[1], maxPosition[1]), 0);
	}

	//移動範囲の外に出ていたら戻す(分裂や突進の後)
	private void Corner()
	{
		float x = Mathf.Clamp(transform.position.x, minPosition[0], maxPosition[0]);
		float y = Mathf.Clamp(transform.position.y, minPosition[1], maxPosition[1]);
		// Also forces z to 0, which the arrival equality check relies on.
		transform.position = new Vector3(x, y, 0);
	}
}
