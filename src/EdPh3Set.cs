/*
 * Scrolls ph3Bg downward and fades its Image with iTween. FadeOut ends by destroying this
 * GameObject through the DestroyPhase callback. Start places it under the object named imgField
 * and keeps its local position.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EdPh3Set : MonoBehaviour
{
	public GameObject ph3Bg;
	
	void Start ()
	{
		this.transform.SetParent (GameObject.Find ("imgField").transform, false);
	}

	public void StartActionScroll(float moveTime)
	{
		Hashtable scrollHash = new Hashtable ();
		// Only y is given, so only the local y of ph3Bg moves, at constant speed, to -580 over
		// moveTime seconds; x and z stay where they are.
		scrollHash.Add ("y", -580f);
		scrollHash.Add ("time", moveTime);
		scrollHash.Add ("islocal", true);
		scrollHash.Add ("easetype", iTween.EaseType.linear);
		iTween.MoveTo (ph3Bg, scrollHash);
	}

	public void FadeIn()
	{
		Hashtable FadeInHash = new Hashtable ();
		FadeInHash.Add ("from", 0.0f);
		FadeInHash.Add ("to", 1.0f);
		// The fade-in here lasts three seconds, while the fade-out lasts one.
		FadeInHash.Add ("time", 3.0f);
		FadeInHash.Add ("onupdate", "FadeImage");

		iTween.ValueTo (gameObject, FadeInHash);
	}

	public void FadeOut()
	{
		Hashtable FadeOutHash = new Hashtable ();
		FadeOutHash.Add ("to", 0.0f);
		FadeOutHash.Add ("from", 1.0f);
		FadeOutHash.Add ("time", 1.0f);
		FadeOutHash.Add ("onupdate", "FadeImage");
		FadeOutHash.Add ("oncompletetarget", gameObject);
		FadeOutHash.Add ("oncomplete", "DestroyPhase");

		iTween.ValueTo (gameObject, FadeOutHash);
	}

	void DestroyPhase()
	{
		Destroy (gameObject);
	}
	
	private void FadeImage(float value)
	{
		ph3Bg.GetComponent<Image> ().color = new Color (1f, 1f, 1f, value);
	}
}
