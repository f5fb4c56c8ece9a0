// Stand-in for the scene manager package (Ancient Light Studios' Scene Manager): SMSceneManager.
// Every load is Application.LoadLevel; the transition prefab name is ignored (no transitions here).
using UnityEngine;

public class SMSceneManager
{
	/// <summary>Scene loaded after the last level of the configuration.</summary>
	private const string escenaTrasUltimoNivel = "MenuPrincipal";

	public string ConfigurationName { get; private set; }
	public string[] Levels { get; private set; }
	public SMLevelProgress LevelProgress { get; set; }

	public SMSceneManager(SMSceneConfiguration configuration)
	{
		ConfigurationName = configuration.Name;
		Levels = configuration.Levels;
	}

	public void LoadScreen(string screen, string transitionPrefab)
	{
		Application.LoadLevel(screen);
	}

	public void LoadLevel(string level, string transitionPrefab)
	{
		Application.LoadLevel(level);
	}

	public void LoadFirstLevel(string transitionPrefab)
	{
		LoadLevel(Levels[0], transitionPrefab);
	}

	/// <summary>
	/// Loads the level after the current one (Application.loadedLevelName's place in Levels); after the
	/// last level, the main menu.
	/// </summary>
	public void LoadNextLevel(string transitionPrefab)
	{
		int siguiente = System.Array.IndexOf(Levels, Application.loadedLevelName) + 1;
		if (siguiente < Levels.Length)
		{
			LoadLevel(Levels[siguiente], transitionPrefab);
		}
		else
		{
			LoadScreen(escenaTrasUltimoNivel, transitionPrefab);
		}
	}
}
