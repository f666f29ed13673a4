/*
 * Drives the first opening image set. Two layers, ph1Bg and ph1Bg2, slide left at their own
 * speeds, and the Image on ph1Bg fades in or out. FadeOut ends by destroying the whole object
 * through DestroyPhase. Start attaches it under imgField without changing its local layout.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Ph1Set : MonoBehaviour
{
	public GameObject ph1Bg;
    public GameObject ph1Bg2;

	void Start ()
	{
		this.transform.SetParent (GameObject.Find ("imgField").transform, false);
	}

    public void StartActionScroll(float moveTime)
    {
        Hashtable scrollHash = new Hashtable ();
        // Moves only local x, linearly, to -1560 over moveTime seconds.
        scrollHash.Add ("x", -1560f);
        scrollHash.Add ("time", moveTime);
        scrollHash.Add ("islocal", true);
        scrollHash.Add ("easetype", iTween.EaseType.linear);
        iTween.MoveTo (ph1Bg, scrollHash);
    }

    public void StartActionScrollFront(float moveTime)
    {
        Hashtable scrollHash = new Hashtable ();
        // The front layer travels to -2500. OpeningManager passes it 21 s against 27 s for the
        // back layer, so it arrives sooner.
        scrollHash.Add ("x", -2500f);
        scrollHash.Add ("time", moveTime);
        scrollHash.Add ("islocal", true);
        scrollHash.Add ("easetype", iTween.EaseType.linear);
        iTween.MoveTo (ph1Bg2, scrollHash);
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
		// Only the alpha of ph1Bg changes; ph1Bg2 keeps its colour during both fades.
		ph1Bg.GetComponent<Image> ().color = new Color (1f, 1f, 1f, value);
	}
}
