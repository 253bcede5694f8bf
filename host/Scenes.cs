// Host example: the scenes that the code loads by name, each built in code.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("main", MainScene.Build);
		Engine.RegisterScene("SelectGame", MenuScenes.SelectGame);
		Engine.RegisterScene("Shop", MenuScenes.Shop);
		for (int level = 1; level <= 6; level++) Engine.RegisterScene("Level 0" + level, LevelScene.Build);
	}
}
