// Stand-in for the GoogleAnalytics plug-in (not the real one), written for this project: screens
// are printed and the last one kept instead of being sent.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public string lastScreen;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		lastScreen = title;
		Debug.Log("GoogleAnalytics stand-in: screen " + title);
	}
}
