/*
 * Drives the level's screens (tutorial, HUD, pause, game over and level complete) and the ad and
 * analytics calls tied to them. Awake registers Instance. Start loads per-level reward tables and
 * picks tutorial or HUD. Pause stops time at once, while game over and completion wait 2.5 seconds
 * through Invoke before showing their panel and stopping time. LevelFinsihed pays rewards by
 * LevelNo and unlocks the next level. The scene buttons reset time scale before loading.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UI_Manager : MonoBehaviour
{
    public GameObject[] Weapon_Image;
    public GameObject[] Goal_Image;
    public GameObject[] Score_Stars;
    public GameObject[] PlayerMsgs;

    public GameObject Player;
    public GameObject InGameGUI, Pause_GUI, GameOver_GUI, GameCompete_GUI, DarkScreen;
    public GameObject Hint;
    public GameObject Radar_Cam;
    public GameObject GAV3;
    public GameObject InGame_Gui,Tutorial_Image;
    public GameObject Pause_Home_Btn;
    public GameObject GO_Home_Btn;
    public Text B_RB;
    public Text Health_Text, Armor_Text, Coins_Text, Scores_Text, CoinsEarned_Text;
    public Text MissionDescription, MissionDescription_S;
    public Text[] Goal_Text;
    public Slider Armour;
    public Slider Life;
    public Slider Pri_Reloading;
    public Slider Sec_Reloading;
    public Slider Goal;
    public static UI_Manager Instance;
    public bool GameOver_Check;
    public bool LevelFinshed_Check;
    int num;
    int Reward_Coins;
    public AudioClip GameOver_Sound;
    public AudioClip GameComplete_Sound;
    int []TotalCash;
    int []TotalGold;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    // Use this for initialization
    void Start()
    {
        // The Player object is found by its exact name, and every HUD and crosshair toggle goes
        // through it.
        Player = GameObject.Find("Player");
        // Cash List
        TotalCash = new int[] { 600, 650, 800, 1000, 1300, 1450, 1550, 1700, 1850, 2000, 2150, 2300, 2500, 2625, 2750, 2875, 3000, 3225, 3450, 3675, 3800, 4025, 4250, 4475, 4600, 4725, 4800, 4875, 4900, 5000 };
        // Both tables have 30 entries indexed by LevelNo 0 to 29. LevelNo 0 pays 600 cash and 2
        // gold, and LevelNo 29 pays 5000 and 8.
        TotalGold = new int[] { 2, 2, 2, 2, 4, 3, 3, 3, 3, 5, 4, 4, 4, 4, 6, 5, 5, 5, 5, 7, 6, 6, 6, 6, 8, 7, 7, 7, 7, 8 };

        if (AllAds.Instance)
        {
            AllAds.Instance.DestroyAdmobBanner();
        }
        // LevelFinsihed writes this key, so the tutorial keeps showing until the first level is
        // completed.
        if (!PlayerPrefs.HasKey("GamePlayedForFirstTime"))
        {
            InGame_Gui.SetActive(false);
            Player.GetComponent<vp_SimpleHUD>().enabled = false;
        }
        else
        {
            Tutorial_Image.SetActive(false);
        }
    }
   public void Hide_Tutorial()
    {
        Tutorial_Image.SetActive(false);
        InGame_Gui.SetActive(true);
        Player.GetComponent<vp_SimpleHUD>().enabled = true;
    }
    public void HideText()
    {
        MissionDescription.gameObject.SetActive(false);
    }
    // Update is called once per frame


    void Update()
    {

    }


    public void Pause_Btn()
    {

        InGameGUI.SetActive(false);
        GamePaused();
        // DarkScreen gets alpha 0, so it is active but not visibly tinted.
        DarkScreen.GetComponent<Image>().color = new Color32(0, 0, 0, 0);
        DarkScreen.SetActive(true);


    }
    public void Resume_Btn()
    {
        DarkScreen.SetActive(false);
        // This cancels the Stop_TimeScale call scheduled by GamePaused, so it cannot set time back
        // to 0 after resuming.
        CancelInvoke("Stop_TimeScale");
        Time.timeScale = 1;
        Pause_GUI.SetActive(false);
        InGameGUI.SetActive(true);
        Player.GetComponent<vp_SimpleHUD>().enabled = true;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = true;
        Call_Admob_HideBanner();


    }
    public void Home_Btn()
    {


        // Time.timeScale is global and survives scene loads, so a paused 0 has to be cleared
        // before loading.
        Time.timeScale = 1;
        Application.LoadLevel(0);

        if (PlayerPrefs.GetInt("AddsFree", 0) == 0)
            AllAds.Instance.ShowHeyzAppVideo();

        Call_Admob_HideBanner();

    }
    public void Restart_Btn()
    {

        Time.timeScale = 1;
        // Restart reloads scene 1. Home and Next load scene 0, and Next first sets LevelSelect to
        // 1.
        Application.LoadLevel(1);
        Call_Admob_Int();
        Call_Admob_HideBanner();
    }
    public void Next_Btn()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("LevelSelect", 1);
        Application.LoadLevel(0);
        Call_Admob_Int();
        Call_Admob_HideBanner();
    }
    public void GamePaused()
    {


        Player.GetComponent<vp_SimpleHUD>().enabled = false;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = false;
        Pause_GUI.SetActive(true);
        Time.timeScale = 0;
        Invoke("Stop_TimeScale", 2.5f);
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Gameplay", "Paused at Level =" + PlayerPrefs.GetInt("LevelNo", 0).ToString(), string.Empty);
        // Integer Random.Range excludes its upper bound, so this is a 0-or-1 coin flip between the
        // two ad calls. Both calls skip the ad when AddsFree is non-zero.
        if (Random.Range(0, 2) == 0)
        {
            Call_Unity_Int();
        }
        else if (PlayerPrefs.GetInt("AddsFree", 0) == 0)
            AllAds.Instance.ShowHeyzAppVideo();
    }
    public void GameOver()
    {

        Player.GetComponent<vp_SimpleHUD>().enabled = false;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = false;
        // Saved armour returns to 0 on every game over.
        PlayerPrefs.SetInt("Armour", 0); // Value = 'Default Armour' while Gameover..
        gameObject.GetComponent<AudioSource>().PlayOneShot(GameOver_Sound);
        DarkScreen.GetComponent<Image>().color = new Color32(0, 0, 0, 0);
        DarkScreen.SetActive(true);
        Hide_Stop_GUI();
        // The game keeps running for 2.5 seconds before GameOver_TimeScale shows the panel and
        // freezes time.
        Invoke("GameOver_TimeScale", 2.5f);
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Gameplay", "GameOver at Level =" + PlayerPrefs.GetInt("LevelNo", 0).ToString(), string.Empty);

        if (PlayerPrefs.GetInt("AddsFree", 0) == 0)
        {

            Call_Unity_Int();
            Call_Admob_Banner();

        }

    }
    public void LevelFinsihed(int Score, int Coins)
    {

        Player.GetComponent<vp_SimpleHUD>().enabled = false;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = false;
        if (!PlayerPrefs.HasKey("GamePlayedForFirstTime"))
        {
            PlayerPrefs.SetInt("GamePlayedForFirstTime", 1);
        }


        DarkScreen.GetComponent<Image>().color = new Color32(0, 0, 0, 0);
        DarkScreen.SetActive(true);
        Invoke("GameCompete_TimeScale", 2.5f);


        // The totals default to 500 coins and 2 gold, so a first finish of LevelNo 0 stores 1100
        // and 4.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 500) + TotalCash[PlayerPrefs.GetInt("LevelNo", 0)]);
        PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold", 2) + TotalGold[PlayerPrefs.GetInt("LevelNo", 0)]);

        // The result panel shows this level's reward, not the new totals.
        Scores_Text.text = TotalCash[PlayerPrefs.GetInt("LevelNo", 0)].ToString();

        CoinsEarned_Text.text = TotalGold[PlayerPrefs.GetInt("LevelNo", 0)].ToString();
        print(PlayerPrefs.GetInt("UnlockedLevels", 0));
        // Only finishing the newest unlocked level advances it. With 3 unlocked and LevelNo 3, the
        // count becomes 4, while LevelNo 2 leaves it at 3. The 29 check caps the count at 30.
        if (PlayerPrefs.GetInt("UnlockedLevels", 0) <= 29 && PlayerPrefs.GetInt("UnlockedLevels", 0) == PlayerPrefs.GetInt("LevelNo", 0))
        {
            PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels", 0) + 1);

        }

        Hide_Stop_GUI();
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("GamePlay", "Level Completed =" + PlayerPrefs.GetInt("LevelNo", 0).ToString(), string.Empty);
        // GamePlayed counts completions only while RateisOver is 0.
        if (PlayerPrefs.GetInt("RateisOver", 0) == 0)
            PlayerPrefs.SetInt("GamePlayed", PlayerPrefs.GetInt("GamePlayed", 0) + 1);
        if (PlayerPrefs.GetInt("AddsFree", 0) == 0)
        {

            Call_Admob_Banner();
        }

    }
    public void Hide_Stop_GUI()
    {
        InGameGUI.SetActive(false);

    }
    void Stop_TimeScale()
    {
        Time.timeScale = 0;
    }
    void GameOver_TimeScale()
    {
        GameOver_GUI.SetActive(true);
        // GameObject.Find returns active objects only, so Enemies2 must still be active when this
        // runs.
        GameObject.Find("Enemies2").SetActive(false);
        Time.timeScale = 0;
    }
    void GameCompete_TimeScale()
    {
        GameCompete_GUI.SetActive(true);
        GameObject.Find("Enemies2").SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(GameComplete_Sound);
        Time.timeScale = 0;
    }
    /// <summary>
    /// The show helpers check AddsFree themselves, but Call_Admob_HideBanner removes the banner
    /// regardless.
    /// </summary>
    public void Call_Unity_Int()
    {
        if (PlayerPrefs.GetInt("AddsFree", 0) == 0)
        {
            AllAds.Instance.ShowUnityVideo();
        }
    }
    public void Call_Admob_Int()
    {
        if (PlayerPrefs.GetInt("AddsFree", 0) == 0)
            AllAds.Instance.ShowAdmobIntersitial();
    }
    public void Call_Admob_Banner()
    {
        if (PlayerPrefs.GetInt("AddsFree", 0) == 0)
            AllAds.Instance.ShowAdmobBanner();
    }
    #region 'Admob-HideBanner'
    public void Call_Admob_HideBanner()
    {
        AllAds.Instance.DestroyAdmobBanner();

    }
    #endregion
}
