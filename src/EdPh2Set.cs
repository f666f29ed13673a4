/*
 * Fades an Image on ph2Bg in or out with iTween, and destroys its own GameObject once a fade-out
 * ends. Start moves it under the scene object named imgField and keeps its local layout, because
 * worldPositionStays is false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EdPh2Set : MonoBehaviour
{
	public GameObject ph2Bg;

	void Start ()
	{
		this.transform.SetParent (GameObject.Find ("imgField").transform, false);
	}

	public void FadeIn()
	{
		Hashtable FadeInHash = new Hashtable ();
		FadeInHash.Add ("from", 0.0f);
		FadeInHash.Add ("to", 1.0f);
		FadeInHash.Add ("time", 1.0f);
		// Each frame iTween calls FadeImage by name on this GameObject with the current value, so
		// renaming the method silently stops the fade.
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
		ph2Bg.GetComponent<Image> ().color = new Color (1f, 1f, 1f, value);
	}
}
