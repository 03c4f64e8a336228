// Stand-in for the SmartLevelsMap plug-in (the level map): the best stars per level are kept in
// PlayerPrefs, the marker stands on a level, and TapLevel on the active map (stand-in only: the
// player's tap) raises LevelSelected.
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public class LevelsMap : MonoBehaviour
	{
		public static LevelsMap _instance;
		public static event System.Action<int> LevelSelected;
		/// <summary>The level the player's marker stands on.</summary>
		public int markerLevel = 1;

		void Awake() { _instance = this; }

		public static void CompleteLevel(int level, int stars)
		{
			if (stars > PlayerPrefs.GetInt("LEVEL_STARS_" + level, 0))
				PlayerPrefs.SetInt("LEVEL_STARS_" + level, stars);
		}

		public void TeleportToLevelInternal(int level, bool isQuietly) { markerLevel = level; }

		public void TapLevel(int level) { LevelSelected?.Invoke(level); }
	}
}
