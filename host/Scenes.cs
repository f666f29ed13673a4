using UnityEngine;

/// <summary>
/// The host's part of the engine: what Unity's scene and prefab files would hold, one builder per scene.
/// </summary>
public static partial class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("Opening", Opening);
		Engine.RegisterScene("Title", Title);
		Engine.RegisterScene("Town", Town);
		Engine.RegisterScene("Battle", Battle);
		Engine.RegisterScene("Ending", Ending);
	}
}
