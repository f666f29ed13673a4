/*
 * Fades the ph1Bg image in and out with iTween after moving this object under imgField while
 * keeping its local layout. FadeOut ends by destroying this object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EdPh1Set : MonoBehaviour {

	public GameObject ph1Bg;

	// Use this for initialization
	void Start () {
		transform.SetParent ( GameObject.Find ( "imgField" ).transform, false );
	}

	public void FadeIn()
	{
		Hashtable ht = new Hashtable ();
		ht.Add ( "from", 0f );
		ht.Add ( "to",   1.0f );
		ht.Add ( "time", 2f );
		ht.Add("onupdate", "FadeImage");
		iTween.ValueTo ( gameObject, ht );
	}

	public void FadeOut()
	{
		Hashtable ht = new Hashtable ();
		ht.Add ( "to", 0f );
		ht.Add ( "from",   1.0f );
		ht.Add ( "time", 1.0f );
		ht.Add("onupdate", "FadeImage");
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "DestroyPhase");
		iTween.ValueTo ( gameObject, ht );
	}

	private void DestroyPhase()
	{
		Destroy ( gameObject );
	}

	private void FadeImage( float value )
	{
		// Only alpha is tweened. RGB is forced to white, so any tint set on the image is replaced
		// on the first update.
		ph1Bg.GetComponent<Image>().color = new Color ( 1, 1, 1, value );
	}
}
