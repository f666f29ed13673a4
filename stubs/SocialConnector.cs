// Stand-in for the SocialConnector plug-in (not the real one), written for this project: prints
// what would be shared and keeps the last call.
using System;

public static class SocialConnector
{
	public static string LastText, LastUrl, LastImagePath;
	public static int ShareCount;

	public static void Share(string text, string url, string textureUrl)
	{
		LastText = text;
		LastUrl = url;
		LastImagePath = textureUrl;
		ShareCount++;
		Console.WriteLine("Share: " + text + " " + url + " [" + textureUrl + "]");
	}
}
