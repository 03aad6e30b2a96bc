/*
 * Tests the game's scripts on the example scene in the stub engine. The constructor sends all
 * console output into Log, so the lines the stubs print for ads, sounds and scene loads can be
 * checked. Each test stores the prefs it needs through Play, which builds the scene and runs its
 * first frame. The test then calls the scripts' methods directly and moves time on with
 * Scene.Wait.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the example's scene in a reset engine; xunit runs one class's tests in turn.
public class GameTests
{
    /// <summary>
    /// Says looks for each line anywhere in the whole log, so neither order nor count is checked; a
    /// test that needs a count splits the log text instead.
    /// </summary>
    readonly StringWriter Log = new StringWriter();
    PlayerController P { get { return PlayerController.Instance; } }
    UI_Manager UI { get { return UI_Manager.Instance; } }
    vp_FPPlayerEventHandler Hand { get { return vp_FPPlayerEventHandler.Instance; } }

    public GameTests()
    {
        // Reset also reloads PlayerPrefs with no file, so every value Play saves lives in memory
        // only and starts empty.
        Engine.Reset();
        Console.SetOut(Log);
    }

    // Saves the prefs that the menu and shop would ("key=value"), then builds the scene.
    static void Play(params string[] Prefs)
    {
        // Each pref is "key=value" with an integer value, as in "Missiles=2"; a missing "=" or a
        // non-integer value throws.
        foreach (string[] Pref in Prefs.Select(p => p.Split('=')))
            PlayerPrefs.SetInt(Pref[0], int.Parse(Pref[1]));
        Scene.Build();
    }

    void Says(params string[] Lines)
    {
        foreach (string Line in Lines)
            Assert.Contains(Line, Log.ToString());
    }

    /// <summary>
    /// GameObject.Find returns the first active match in creation order, and Die deactivates the
    /// enemy. Repeated Kill("Enemy") calls therefore work down Wave1's enemies, then Wave2's once
    /// it is active; guards are named Guard and never match.
    /// </summary>
    static void Kill(string Name) { GameObject.Find(Name).GetComponent<Enemy_Controller>().Die(); }

    [Fact]
    public void Ads_start_with_the_level_and_the_banner_shows_after_a_second()
    {
        Play();
        Says("AdMob interstitial loaded", "Heyzap video fetched", "Heyzap rewarded video fetched", "Analytics tracking started");
        Assert.False(AllAds.Instance.banner.IsOnScreen);
        // The banner is still off after Build's single frame and must be on after one more second,
        // 64 frames.
        Scene.Wait(1);
        Assert.True(AllAds.Instance.banner.IsOnScreen);
    }

    [Fact]
    public void Ads_show_on_demand()
    {
        Play();
        AllAds.Instance.ShowAdmobIntersitial();
        AllAds.Instance.ShowAdmobIntersitial();
        // Splitting on the text gives one more piece than it has occurrences, so 2 means both
        // calls showed an interstitial.
        Assert.Equal(2, Log.ToString().Split("AdMob interstitial shown").Length - 1);
        AllAds.Instance.ShowUnityVideo();
        AllAds.Instance.ShowHeyzAppVideo();
        AllAds.Instance.ShowHeyzAppRewardsVideo();
        AllAds.Instance.LogAnalytics();
        Says("Unity Ads video shown", "Heyzap interstitial shown", "Heyzap rewarded video shown",
            "Analytics event Category | Action | label | 0", "Analytics event Category | Action | label | 100 | screen | main");
        AllAds.Instance.ShowAdmobBanner();
        Assert.True(AllAds.Instance.banner.IsOnScreen);
        AllAds.Instance.DestroyAdmobBanner();
        Assert.False(AllAds.Instance.banner.IsOnScreen);
    }

    [Theory]
    [InlineData(1, "Primary 12, M4A1 30, Grenades 3, Missiles 2")]
    [InlineData(2, "Primary 12, Shotgun 8, Grenades 3, Missiles 2")]
    [InlineData(3, "Primary 12, M4A1 30, Shotgun 8, Grenades 3, Missiles 2")]
    public void Player_starts_with_upgrades_and_the_chosen_secondary_weapon(int Secondary, string Banks)
    {
        Play("Grenades=3", "Missiles=2", "Secondary_Weapon=" + Secondary, "Sound=0");
        vp_PlayerInventory Inventory = P.GetComponent<vp_PlayerInventory>();
        Assert.Equal(0, Inventory.UnitBankInstances[0].Count);
        Scene.Wait(0.1f);
        Assert.Equal(Banks, string.Join(", ", Inventory.UnitBankInstances));
        Assert.Equal("PrimaryBullets 48, M4A1Bullets 90, ShotgunBullets 24", string.Join(", ", Inventory.m_InternalUnitBanks));
        Assert.False(P.GetComponent<AudioListener>().enabled);
    }

    [Fact]
    public void Controls_drive_the_player()
    {
        Play();
        P.Fire();
        Assert.True(Hand.Attack.Active);
        P.StopFire();
        Assert.False(Hand.Attack.Active);
        P.Reload();
        Says("Reload 1Pistol");
        P.Crouch();
        Assert.True(Hand.Crouch.Active);
        P.Crouch();
        Assert.False(Hand.Crouch.Active);
        P.Run();
        Assert.True(Hand.Run.Active);
        P.StopRun();
        Assert.False(Hand.Run.Active);
        P.WeaponChange();
        Assert.Equal("2M4A1", Hand.CurrentWeaponName.Get());
        P.Zoom_In_Out();
        // The flag is cleared after the call, so only a change made during the next frame can set
        // it again.
        Hand.Zoom.Active = false;
        Scene.Wait(Scene.Step);
        Assert.True(Hand.Zoom.Active);
        P.Zoom_In_Out();
        Scene.Wait(Scene.Step);
        Assert.False(Hand.Zoom.Active);
    }

    [Fact]
    public void Missiles_are_spent_one_a_press_with_the_rocket_launcher_only()
    {
        Play("Missiles=2");
        P.Fire();
        P.StopFire();
        Assert.Equal(2, PlayerPrefs.GetInt("Missiles"));
        for (int i = 0; i < 4; i++)
            P.WeaponChange();
        P.Fire();
        // After four changes from 1Pistol the rocket launcher is held; a second Fire without
        // StopFire spends nothing, so this press costs 1 of the 2 missiles.
        P.Fire();
        Assert.Equal(1, PlayerPrefs.GetInt("Missiles"));
        // Two more presses from 1 missile leave 0: the second has nothing to spend, and the count
        // does not go below zero.
        for (int i = 0; i < 2; i++)
        {
            P.StopFire();
            P.Fire();
        }
        Assert.Equal(0, PlayerPrefs.GetInt("Missiles"));
    }

    [Fact]
    public void First_shot_alerts_enemies_named_Enemy_once_some_are_there()
    {
        Play();
        GameObject Wave1 = Game_Manager.Instance.Waves[0];
        // With Wave1 off, the first shot finds no enemy named Enemy; the second shot, after the
        // renaming, must still alert, but only the enemy still named so.
        Wave1.SetActive(false);
        P.Fire();
        Wave1.SetActive(true);
        GameObject Sniper = GameObject.Find("Enemy");
        Sniper.name = "Sniper";
        P.Fire();
        Assert.False(Sniper.GetComponent<Enemy_Controller>().Alerted);
        Assert.True(GameObject.Find("Enemy").GetComponent<Enemy_Controller>().Alerted);
    }

    [Fact]
    public void Next_wave_comes_when_the_wave_is_killed()
    {
        Play();
        GameObject Wave2 = Game_Manager.Instance.Waves[1];
        Kill("Enemy");
        Scene.Wait(Scene.Step);
        Assert.False(Wave2.activeSelf);
        Kill("Enemy");
        Scene.Wait(Scene.Step);
        Assert.True(Wave2.activeSelf);
    }

    [Fact]
    public void A_kill_counts_once_and_the_total_ends_the_level_without_a_next_wave()
    {
        Play();
        // Level 0's total drops to 2, so the second distinct kill ends the level.
        Game_Manager.Instance.TotalEnemies[0] = 2;
        Enemy_Controller First = GameObject.Find("Enemy").GetComponent<Enemy_Controller>();
        First.Die();
        First.Die();
        // Wave1's two EnemyBody enemies were active and Wave2's are inactive, so one left means
        // the double Die killed one.
        Assert.Single(GameObject.FindGameObjectsWithTag("EnemyBody"));
        Kill("Enemy");
        First.Die();
        Scene.Wait(Scene.Step);
        Assert.Equal(2, Game_Manager.Instance.EnemyKilled);
        Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.False(Game_Manager.Instance.Waves[1].activeSelf);
    }

    [Fact]
    public void Grenade_kills_the_enemies_near_it_after_two_seconds()
    {
        Play();
        // Wait(2) runs 128 frames, and the explosion is expected only in the frame after them.
        Gernade Grenade = Scene.Throw(new Vector3(0, 0, 0));
        Scene.Wait(2);
        Assert.False(Grenade.Explosion.activeSelf);
        Scene.Wait(Scene.Step);
        Assert.False(Grenade.GernadeShell.activeSelf);
        Assert.True(Grenade.Explosion.activeSelf);
        Enemy_Controller[] Guards = Engine.Objects.Where(o => o.name == "Guard").Select(o => o.GetComponent<Enemy_Controller>()).ToArray();
        // Guards stand 1, 3 and 8 units from the grenade at the origin: the two nearer ones
        // explode and are deactivated, the one at 8 does not, and the kill count of 2 leaves out
        // the wave enemies.
        Assert.Equal(new[] { true, true, false }, Guards.Select(g => g.Exploded));
        Assert.Equal(new[] { false, false, true }, Guards.Select(g => g.gameObject.activeSelf));
        Assert.Equal(2, Game_Manager.Instance.EnemyKilled);
        Scene.Wait(1.5f);
        Assert.False((bool)Grenade);
    }

    [Fact]
    public void Tutorial_hides_the_HUD_on_a_first_play_only()
    {
        Play();
        Assert.False(UI.InGame_Gui.activeSelf);
        Assert.False(P.GetComponent<vp_SimpleHUD>().enabled);
        UI.Hide_Tutorial();
        Assert.True(UI.InGame_Gui.activeSelf);
        Assert.False(UI.Tutorial_Image.activeSelf);
        Assert.True(P.GetComponent<vp_SimpleHUD>().enabled);
        UI.HideText();
        Assert.False(UI.MissionDescription.gameObject.activeSelf);
        Engine.Reset();
        Play("GamePlayedForFirstTime=1");
        Assert.True(UI.InGame_Gui.activeSelf);
        Assert.False(UI.Tutorial_Image.activeSelf);
    }

    [Fact]
    public void Pause_stops_time_and_resume_restarts_it_for_good()
    {
        Play();
        UI.Pause_Btn();
        Assert.True(UI.Pause_GUI.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Says("Analytics event Gameplay | Paused at Level =0");
        // Either network may show the pause ad, so the pattern accepts both.
        Assert.Matches("Unity Ads video shown|Heyzap interstitial shown", Log.ToString());
        UI.Resume_Btn();
        Scene.Wait(3);
        Assert.Equal(1, Time.timeScale);
        Assert.True(UI.InGameGUI.activeSelf);
        Assert.False(UI.Pause_GUI.activeSelf);
    }

    [Fact]
    public void Home_restart_and_next_load_their_scenes_with_time_running()
    {
        Play();
        Time.timeScale = 0;
        UI.Home_Btn();
        Says("LoadLevel 0", "Heyzap interstitial shown");
        Time.timeScale = 0;
        UI.Restart_Btn();
        Says("LoadLevel 1", "AdMob interstitial shown");
        Log.GetStringBuilder().Clear();
        UI.Next_Btn();
        Says("LoadLevel 0", "AdMob interstitial shown");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelSelect"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Game_over_shows_its_panel_and_stops_time_after_its_delay()
    {
        Play("Armour=5");
        UI.GameOver();
        Assert.False(UI.InGameGUI.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Armour", 5));
        Says("PlayOneShot GameOver_Sound");
        // 2.4 s is 154 frames and 0.1 s is 7 more, so the panel must appear between about 2.4 and
        // 2.5 seconds after GameOver.
        Scene.Wait(2.4f);
        Assert.False(UI.GameOver_GUI.activeSelf);
        Scene.Wait(0.1f);
        Assert.True(UI.GameOver_GUI.activeSelf);
        Assert.Null(GameObject.Find("Enemies2"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Killing_the_level_total_finishes_the_level_with_its_reward()
    {
        Play();
        // The four wave enemies go first, each followed by a frame so Wave2 can arrive, then the
        // three guards bring the kills to level 0's total of 7.
        for (int i = 0; i < 4; i++)
        {
            Kill("Enemy");
            Scene.Wait(Scene.Step);
        }
        for (int i = 0; i < 3; i++)
            Kill("Guard");
        Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(4, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal("600", UI.Scores_Text.text);
        Assert.Equal("2", UI.CoinsEarned_Text.text);
        Scene.Wait(2.5f);
        Assert.True(UI.GameCompete_GUI.activeSelf);
    }

    /// <summary>
    /// Level 3 is below the 5 unlocked, so nothing unlocks, and an unrated game counts one play;
    /// level 29 is the highest, so it unlocks 30, and a finished rating stops the count.
    /// </summary>
    [Theory]
    [InlineData(3, 5, 0, 5, 1)]
    [InlineData(29, 29, 1, 30, 0)]
    public void Level_unlocks_only_from_the_highest_and_games_count_until_rated(int Level, int Unlocked, int RateisOver, int UnlockedAfter, int GamePlayed)
    {
        Play("LevelNo=" + Level, "UnlockedLevels=" + Unlocked, "RateisOver=" + RateisOver);
        UI.LevelFinsihed(0, 0);
        Assert.Equal(UnlockedAfter, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(GamePlayed, PlayerPrefs.GetInt("GamePlayed"));
    }

    [Fact]
    public void Bought_ad_removal_stops_the_UI_ads()
    {
        Play("AddsFree=1");
        UI.Pause_Btn();
        UI.Resume_Btn();
        UI.GameOver();
        UI.LevelFinsihed(0, 0);
        UI.Home_Btn();
        UI.Restart_Btn();
        UI.Next_Btn();
        // Each stub line for an ad, banner or video being shown contains "shown", so this one
        // check covers every network.
        Assert.DoesNotContain("shown", Log.ToString());
    }
}
