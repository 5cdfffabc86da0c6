// The scenes the game loads by name, built from the scripts in src/ as the inspector wires them.
using UnityEngine;

public static partial class Scenes
{
	public static readonly string[] Names = { "Preloader", "Titlescreen", "LevelSelect", "Garage", "Settings", "Credits", "Map_1_1", "Map_2_1", "Map_3_1", "Map_4_1" };

	/// <summary>The build's game type (the start's argument); null keeps GameManager's default.</summary>
	public static GameManager.GameType? gameType;

	public static void Build(string name)
	{
		switch (name)
		{
			case "Preloader": Preloader(); break;
			case "Titlescreen": Titlescreen(); break;
			case "LevelSelect": LevelSelect(); break;
			case "Garage": Garage(); break;
			case "Settings": Settings(); break;
			case "Credits": Credits(); break;
			default: Map(name); break;
		}
	}

	static partial void Preloader();
	static partial void Titlescreen();
	static partial void LevelSelect();
	static partial void Garage();
	static partial void Settings();
	static partial void Credits();
	static partial void Map(string name);

	/// <summary>Starts the game as the engine would: scene 0 first.</summary>
	public static void Start(GameManager.GameType? type)
	{
		gameType = type;
		Application.isWebPlayer = type == GameManager.GameType.web;
		Host.Scenes = Names;
		Host.SceneBuilder = Build;
		Host.LoadScene(Names[0]);
	}
}
