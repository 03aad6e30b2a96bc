using UnityEngine;

public class Enemy_Controller : MonoBehaviour
{
    public bool Alerted;
    public bool Exploded;
    bool Dead;

    public void TimetoAlert()
    {
        Alerted = true;
    }

    /// <summary>
    /// A kill counts once, however often Die is called. The kill that reaches the level's total
    /// finishes the level.
    /// </summary>
    public void Die()
    {
        if (Dead)
        {
            return;
        }
        Dead = true;
        gameObject.SetActive(false);
        Game_Manager.Instance.EnemyKilled++;
        if (Game_Manager.Instance.EnemyKilled == Game_Manager.Instance.TotalEnemies[PlayerPrefs.GetInt("LevelNo", 0)])
        {
            UI_Manager.Instance.LevelFinsihed(Game_Manager.Instance.EnemyKilled, 0);
        }
    }
}
