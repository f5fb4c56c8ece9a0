/*
 * Keeps the player's gold: setUp loads the total from PlayerPrefs under the GOLD key, fixStatus
 * merges the level's gold into it, and saveStatus writes it back.
 */
using UnityEngine;

public class Score : Singleton<Score>
{
    public int totalGold; //Gold totals of the player
    public int levelGold; //gold from the level
    public readonly int win = 2500; //win gold
    public readonly string GOLD = "CartoonRaceGold";

    protected Score() {}

    private static Score Instance
    {
        get { return null; }
    }

    public void setUp()
    {
        totalGold = PlayerPrefs.GetInt(GOLD);
    }

    public void saveStatus()
    {
        PlayerPrefs.SetInt(GOLD, totalGold);
    }

    public void fixStatus()
    {
        // Setting levelGold to zero means a repeated call adds nothing.
        totalGold += levelGold;
        levelGold = 0;
    }
}
