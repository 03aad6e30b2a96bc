using UnityEngine;

/// <summary>
/// Counts the kills against the level's total (one a level, indexed by the saved "LevelNo") and
/// brings the level's waves of enemies into play: the first is active from the start, the rest
/// wait inactive.
/// </summary>
public class Game_Manager : MonoBehaviour
{
    public static Game_Manager Instance;
    public int EnemyKilled;
    public int[] TotalEnemies;
    public GameObject[] Waves;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void Call_Next_Wave()
    {
        foreach (GameObject Wave in Waves)
        {
            if (!Wave.activeSelf)
            {
                Wave.SetActive(true);
                return;
            }
        }
    }
}
