using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Requires a Text component on the same object.
/// </summary>
public class FpsMeasure : MonoBehaviour {

    Text txtFPS;            //FPSを表示するText

	private int   frameCount;     //カウントするフレーム数
	private float  nextTime;       //カウントする時間

	void Start ()
	{
		//Textコンポーネントの取得
        txtFPS = GetComponent<Text>();

		//Fpsを算出する時間
		nextTime = Time.time + 1;
	}

	/// <summary>
	/// Counts frames until a whole second has passed, then shows that count, e.g. 60 frames in one
	/// second shows "FPS : 60".
	/// </summary>
	void Update ()
	{//ここにFPSを算出する式

		//フレーム数カウント
		frameCount++;

		//現在の時間が上記で設定した時間を超えたら
		if(Time.time >= nextTime)
		{
			//Textへ表示する
        	txtFPS.text = "FPS : " + frameCount;

			//カウントするフレーム数をリセット
			frameCount = 0;

			//カウントする時間
			nextTime += 1;
		}
	}
	}
