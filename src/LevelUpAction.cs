using UnityEngine;
using UnityEngine.UI;

public class LevelUpAction : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
		// Placed under the LevelUpPlace object; worldPositionStays is false.
		transform.SetParent(GameObject.FindGameObjectWithTag("LevelUpPlace").transform, false);
	}

	/// <summary>
	/// Public so it can be called from outside, for example by an animation event when the effect
	/// ends.
	/// </summary>
	public void DestroyObj()
	{
		Destroy(gameObject);
	}
}
