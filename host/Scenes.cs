// Host example: the scenes that the code loads by name, each built in code.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("main", MainScene.Build);
	}
}
