/*
 * A persistent singleton that keeps the current level selection in fields and stores progress in
 * PlayerPrefs: the highest unlocked map, the highest unlocked country per map, the chosen own team
 * and star counts per country. The first instance survives scene loads, and later copies destroy
 * themselves in Awake. teamsForContinent supplies the team codes for indexes 0 to 5, which
 * resetLevelData and unlockAllItems walk to build per-map and per-team keys. Every setter except
 * setStarsForCountry calls PlayerPrefs.Save at once.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour {

	private static LevelSelectionManager mInstance = null;

	[HideInInspector]
	public int selectedMapNumber;

	[HideInInspector]
	public int selectedCountryNumber;

	[HideInInspector]
	public string selectedOponentCountry = string.Empty;

	[HideInInspector]
	public string selectedOwnCountry = string.Empty;

	[HideInInspector]
	public int totalNumberOfMaps = 5;

    /// <summary>
    /// This returns null until some instance has run Awake.
    /// </summary>
    public static LevelSelectionManager instance
    {
        get
        {
            return mInstance;
        }
    }

    public void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // A copy arriving in a later scene removes its whole object, so only the first
            // instance keeps receiving calls.
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        // Start restores the saved own team, or an empty string when none is saved.
        selectedOwnCountry = selectedOwnTeam();
    }


    public static string[] teamsForContinent(int continent)
    {
        switch (continent)
        {
            case 0:
                return new string[] { "USA", "MEX" };
            case 1:
                return new string[] { "HON", "CRC", "COL", "ECU", "BRA", "CHI", "URU", "ARG" };
            case 2:
                return new string[] { "ALG", "GHA", "NGA", "CIV", "CMR" };
            case 3:
                return new string[] { "AUS" };
            case 4:
                return new string[] { "IRN", "JPN", "KOR" };
            case 5:
                return new string[] { "RUS", "ENG", "NED", "GER", "BEL", "FRA", "SUI", "CRO", "BIH", "ESP", "POR", "ITA", "GRE" };
        }
        // Any index outside 0 to 5 yields two empty strings rather than an empty array, so a loop
        // over the result still runs twice.
        return new string[] { string.Empty, string.Empty };
    }




    public string selectedOwnTeam()
    {
        return PlayerPrefs.GetString("SELECTED_OWN_TEAM", string.Empty);
    }

    public void setSelectedOwnTeam(string teamName)
    {
        PlayerPrefs.SetString("SELECTED_OWN_TEAM", teamName);
        PlayerPrefs.Save();
    }

    //HIGHEST UNLOCKED MAP
    public int highestUnlockedMap()
    {
        return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_MAP", 0);
    }

    public void setHighestUnlockedMap(int mapNumber)
    {
        PlayerPrefs.SetInt("HIGHEST_UNLOCKED_MAP", mapNumber);
        PlayerPrefs.Save();
    }

    //HIGHEST UNLOCKED COUNTRY
    public int highestUnlockedCountryForMap(int mapNumber)
    {
        // The map number is appended to the key, so map 2 reads
        // "HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_2".
        return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, 0);
    }

    public void setHighestUnlockedCountryForMap(int mapNumber, int countryNumber)
    {
        PlayerPrefs.SetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, countryNumber);
        PlayerPrefs.Save();
    }

    //STARS FOR COUNTRY
    public int getStarsForCountry(string countryName)
    {
        return PlayerPrefs.GetInt("STARS_" + countryName, 0);
    }

    public void setStarsForCountry(string countryName, int stars)
    {
        // The star count only ever rises: storing 2 when 3 is saved does nothing. No Save call
        // follows here.
        if (stars > getStarsForCountry(countryName))
        {
            PlayerPrefs.SetInt("STARS_" + countryName, stars);
        }
    }

    public void resetLevelData()
    {
        instance.selectedOwnCountry = string.Empty;
        instance.selectedOponentCountry = string.Empty;
        PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_MAP");
        PlayerPrefs.DeleteKey("SELECTED_OWN_TEAM");
        // The loop bound of 6 matches the six continent cases, and each continent index also
        // serves as the map number in the key.
        for (int i = 0; i < 6; i++)
        {
            PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + i);
            string[] teams = teamsForContinent(i);
            for (int k = 0; k < teams.Length; k++)
            {
                PlayerPrefs.DeleteKey("STARS_" + teams[k]);
            }
        }
    }

    public void unlockAllItems()
    {
        setHighestUnlockedMap(5);
        for (int i = 0; i < 6; i++)
        {
            string[] teams = teamsForContinent(i);
            // This stores the last team index, so continent 0 with two teams stores 1.
            setHighestUnlockedCountryForMap(i, teams.Length - 1);
            for (int k = 0; k < teams.Length; k++)
            {
                setStarsForCountry(teams[k], 3);
            }
        }
    }

}
