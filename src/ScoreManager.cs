/*
 * On Awake, fetches a Score from the singleton instance and loads its saved gold.
 */
using UnityEngine;

public class ScoreManager : Singleton<ScoreManager>
{
    public Score score;

    protected ScoreManager() {}

    void Awake()
    {
        score = Singleton<ScoreManager>.Instance.GetOrAddComponent<Score>();
        score.setUp();
    }
}
