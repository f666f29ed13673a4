/*
 * Warning marker. Once the spawner has set radius and destroycount, Start turns it to radius
 * degrees about z and removes it destroycount seconds later.
 */
using UnityEngine;

/// <summary>
/// 攻撃前の警告表示。radius度だけ回してdestroycount秒後に消える。
/// </summary>
public class NoticeAction : MonoBehaviour
{
	// 表示時間
	public float destroycount;
	// 回転角度(度)
	public float radius;

	void Start()
	{
		// 生成した側がradiusとdestroycountを入れた後に動く
		transform.eulerAngles = new Vector3(0, 0, radius);
		Invoke("DestroyObj", destroycount);
	}

	void DestroyObj()
	{
		Destroy(gameObject);
	}
}
