using UnityEngine;

/// <summary>
/// ポップアップウィンドウの基底クラス。閉じるボタンから DestroyWindow を呼ぶ。
/// </summary>
public class PopUpWindowBase : MonoBehaviour {

	// ウィンドウを削除
	public void DestroyWindow()
	{
		// ボタンクリック音
		SoundManager.Instance.StopSE();
		SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT, 1.0f);
		Destroy(gameObject);
	}
}
