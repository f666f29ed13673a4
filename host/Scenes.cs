using UnityEngine;

/// <summary>
/// The host's part of the engine: what Unity's scene and prefab files would hold, one builder per scene.
/// </summary>
public static partial class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("Opening", Opening);
		Engine.RegisterScene(Constant.SCENE_TITLE, Title);
		Engine.RegisterScene(Constant.SCENE_TOWN, Town);
		Engine.RegisterScene(Constant.SCENE_BATTLE, Battle);
		Engine.RegisterScene(Constant.SCENE_ENDING, Ending);
	}
}
