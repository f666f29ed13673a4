/*
 * Plays the floor-clear banner and then hands off to the result window. Start labels the stage
 * text and starts three iTween value tweens that shrink the clear image and the stage text from
 * ten times their size, each tween driving one callback by name. When the image tween finishes,
 * FadeOutAction1 waits two seconds, FadeOutAction2 fades a black filter in over two seconds, and
 * CallResultWindow then instantiates the result prefab.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FloorClearDisplay : MonoBehaviour
{
	GameData gameData;
	
	public Transform imgClearTransform;
	public GameObject stageText;
	public Image filter;
	public GameObject resultPref;

    // Start is called before the first frame update
    void Start()
    {
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();

		transform.SetParent(GameObject.FindGameObjectWithTag("FrontWindowPlace").transform,false);

		// Stage and floor are stored zero-based and shown one-based, so battleStage 0 and
		// battleFloor 2 display as "STAGE 1-3".
		stageText.GetComponent<Text>().text = "STAGE " + (gameData.battleStage +1) + "-" + (gameData.battleFloor+1);

		Hashtable hash01 = new Hashtable();
		hash01.Add("from", 10.0f);
		hash01.Add("to", 1.0f);
		hash01.Add("time", 1.0f);
		hash01.Add("onupdate", "ChangeImgScale");
		// Only this tween carries oncomplete, so the rest of the sequence is timed from the image
		// shrink alone.
		hash01.Add("oncomplete", "FadeOutAction1");
		iTween.ValueTo(gameObject, hash01);

		Hashtable hash02 = new Hashtable();
		hash02.Add("from", 10.0f);
		hash02.Add("to", 1.0f);
		hash02.Add("time", 1.0f);
		hash02.Add("onupdate", "ChangetxtScaleX");
		iTween.ValueTo(gameObject, hash02);

		// Y stops at 0.8 rather than 1, leaving the text slightly flattened.
		Hashtable hash03 = new Hashtable();
		hash03.Add("from", 10.0f);
		hash03.Add("to", 0.8f);
		hash03.Add("time", 1.0f);
		hash03.Add("onupdate", "ChangetxtScaleY");
		iTween.ValueTo(gameObject, hash03);

	}

	void ChangeImgScale(float value)
	{
		imgClearTransform.localScale = new Vector3(value, value, 1);
	}

	void FadeOutAction1()
	{
		Invoke("FadeOutAction2", 2.0f);
	}

	void ChangetxtScaleX(float value)
	{
		// X and Y run as separate tweens, so each callback keeps the other axis's current value
		// instead of overwriting it.
		stageText.transform.localScale = new Vector3(value, stageText.transform.localScale.y, 1);
	}

	void ChangetxtScaleY(float value)
	{
		stageText.transform.localScale = new Vector3(stageText.transform.localScale.x, value, 1);
	}

	void FadeOutAction2()
	{
	
		Hashtable hash01 = new Hashtable();
		hash01.Add("from", 0.0f);
		hash01.Add("to", 1.0f);
		hash01.Add("time", 2.0f);
		hash01.Add("onupdate", "FadeOutFilter");
		hash01.Add("oncomplete", "CallResultWindow");
		iTween.ValueTo(gameObject, hash01);
	}

	void FadeOutFilter(float value)
	{
		filter.color = new Color(0, 0, 0, value);
	}

	void CallResultWindow()
	{
		Instantiate(resultPref);
	}
}
