/*
 * Handles the third opening image set: two backgrounds in the ph3Bg array that scroll down and
 * fade together. Each fade step writes the same alpha to both Images, and the completion callback
 * of FadeOut destroys the object. Start moves it under imgField and keeps its local layout.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Ph3Set : MonoBehaviour
{
	/// <summary>
	/// Needs at least two elements; indexes 0 and 1 are used directly, and any extra entries are
	/// ignored.
	/// </summary>
	public GameObject[] ph3Bg;
	
	void Start ()
	{
		this.transform.SetParent (GameObject.Find ("imgField").transform, false);
	}

	public void StartActionScroll1(float moveTime)
	{
		Hashtable scrollHash = new Hashtable ();
		scrollHash.Add ("y", -360f);
		scrollHash.Add ("time", moveTime);
		scrollHash.Add ("islocal", true);
        scrollHash.Add ("easetype", iTween.EaseType.linear);
		iTween.MoveTo (ph3Bg[0], scrollHash);
	}

    public void StartActionScroll2(float moveTime)
    {
        Hashtable scrollHash = new Hashtable ();
        // Same target as StartActionScroll1 but applied to ph3Bg[1]. OpeningManager gives it 50 s
        // against 35 s, so this layer moves more slowly.
        scrollHash.Add ("y", -360f);
        scrollHash.Add ("time", moveTime);
        scrollHash.Add ("islocal", true);
        scrollHash.Add ("easetype", iTween.EaseType.linear);
        iTween.MoveTo (ph3Bg[1], scrollHash);
    }

	public void FadeIn()
	{
		Hashtable FadeInHash = new Hashtable ();
		FadeInHash.Add ("from", 0.0f);
		FadeInHash.Add ("to", 1.0f);
		FadeInHash.Add ("time", 1.0f);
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
		ph3Bg[0].GetComponent<Image> ().color = new Color (1f, 1f, 1f, value);
        ph3Bg[1].GetComponent<Image> ().color = new Color (1f, 1f, 1f, value);
	}
}
