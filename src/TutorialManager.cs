using UnityEngine;

/// <summary>
/// チュートリアル管理。チュートリアル完了まで TownUIManager が生成し、シーンをまたいで残す。
/// </summary>
public class TutorialManager : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
}
