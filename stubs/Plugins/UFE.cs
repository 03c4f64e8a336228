// Stand-in for UFE, the fighting-game engine (the fights themselves are not rebuilt): its
// configuration with the characters, read from Resources/UFE_Config.json, the game mode, and the
// end of a fight, raised by UFE.EndFight(player) (stand-in only: the host's part, the fight's
// outcome: player 1 or 2 wins).
using System;
using System.IO;
using System.Text.Json;

public enum GameMode { VersusMode, KnockoutMode, MapMode, StoryMode }

public class CharacterInfoEditor
{
	public class CharacterInfo
	{
		public string characterName;
		public int lifePoints;
		public int maxGaugePoints;
	}
}

public class GlobalInfo
{
	public CharacterInfoEditor.CharacterInfo[] characters;
	public CharacterInfoEditor.CharacterInfo player1Character;
	public CharacterInfoEditor.CharacterInfo player2Character;
}

public static class UFE
{
	static GlobalInfo loaded;
	public static GameMode gameMode;
	public static bool canvasScalerDisabled, storyModeOpened;

	public delegate void FightEndsHandler(CharacterInfoEditor.CharacterInfo winner, CharacterInfoEditor.CharacterInfo loser);
	public static event FightEndsHandler OnFightEnds;

	/// <summary>Read on first use; set to null to read it afresh.</summary>
	public static GlobalInfo config
	{
		get
		{
			if (loaded == null)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", "UFE_Config.json");
				loaded = JsonSerializer.Deserialize<GlobalInfo>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
			}
			return loaded;
		}
		set { loaded = value; }
	}

	public static void DisableCanvasScaler() { canvasScalerDisabled = true; }
	public static void StartStoryModeOpeningScreen() { storyModeOpened = true; }
	public static void EndFight(int winner)
	{
		if (winner == 1) OnFightEnds?.Invoke(config.player1Character, config.player2Character);
		else OnFightEnds?.Invoke(config.player2Character, config.player1Character);
	}
}
