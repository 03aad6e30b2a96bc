/*
 * Creates every object the scripts look up, in a fixed order: ads, the player with its input and
 * inventory, the UI manager and its panels, the upgrade values, the enemies and the game manager.
 * In the stub engine each AddComponent runs Awake at once, so singletons are set while building.
 * Every Start waits for the single frame run at the end of Build. Wait and Throw let callers move
 * time on and add grenades afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's scene as the scripts expect it, built in code; art and sounds are blank
/// placeholders. Wait runs the engine's frames, 64 to a second.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        Make("Ads").AddComponent<AllAds>();

        // PlayerController comes first: the player's buttons call its Fire, Crouch, ... and not
        // the controller asset's methods of the same names.
        GameObject Player = Make("Player");
        Player.AddComponent<PlayerController>();
        // vp_FPPlayerEventHandler's Start makes the first name the current weapon, and each
        // WeaponChange steps one along and wraps, so four steps from 1Pistol reach
        // 5RocketLauncher.
        Player.AddComponent<vp_FPPlayerEventHandler>().Weapons = new[] { "1Pistol", "2M4A1", "3Shotgun", "4Grenade", "5RocketLauncher" };
        Player.AddComponent<vp_FPInput>();
        vp_PlayerInventory Inventory = Player.AddComponent<vp_PlayerInventory>();
        // Every bank starts with a count of 0; the tests expect them filled only after the first
        // frames have run.
        foreach (string Bank in new[] { "Primary", "M4A1", "Shotgun", "Grenades", "Missiles" })
            Inventory.UnitBankInstances.Add(new vp_UnitBankInstance(Bank));
        foreach (string Bank in new[] { "PrimaryBullets", "M4A1Bullets", "ShotgunBullets" })
            Inventory.m_InternalUnitBanks.Add(new vp_UnitBankInstance(Bank));
        Player.AddComponent<vp_SimpleHUD>();
        Player.AddComponent<vp_SimpleCrosshair>();
        Player.AddComponent<AudioListener>();

        GameObject UI = Make("UI");
        UI.AddComponent<AudioSource>();
        UI_Manager Manager = UI.AddComponent<UI_Manager>();
        Manager.InGameGUI = Make("InGameGUI");
        // InGame_Gui sits under InGameGUI, so hiding the parent hides it through activeInHierarchy
        // while its own activeSelf stays as set.
        Manager.InGame_Gui = Make("InGame_Gui", Manager.InGameGUI);
        Manager.Pause_GUI = Make("Pause_GUI", null, false);
        Manager.GameOver_GUI = Make("GameOver_GUI", null, false);
        Manager.GameCompete_GUI = Make("GameCompete_GUI", null, false);
        Manager.DarkScreen = Make("DarkScreen", null, false);
        Manager.DarkScreen.AddComponent<Image>();
        Manager.Tutorial_Image = Make("Tutorial_Image");
        Manager.MissionDescription = Make("MissionDescription", Manager.InGameGUI).AddComponent<Text>();
        Manager.Scores_Text = Make("Scores_Text", Manager.GameCompete_GUI).AddComponent<Text>();
        Manager.CoinsEarned_Text = Make("CoinsEarned_Text", Manager.GameCompete_GUI).AddComponent<Text>();
        Manager.GameOver_Sound = new AudioClip { name = "GameOver_Sound" };
        Manager.GameComplete_Sound = new AudioClip { name = "GameComplete_Sound" };

        UpGrades Upgrades = Make("UpGrades").AddComponent<UpGrades>();
        Upgrades.PriamryWeaponMagazine = 12;
        Upgrades.PriamryWeaponBullets = 48;
        Upgrades.SecondaryWeapon_M4A1_Magazine = 30;
        Upgrades.SecondaryWeapon_M4A1_Bullets = 90;
        Upgrades.SecondaryWeapon_ShotGun_Magazine = 8;
        Upgrades.SecondaryWeapon_ShotGun_Bullets = 24;

        // Two waves of two "EnemyBody" enemies, and three "Enemy" guards at 1, 3 and 8 units.
        GameObject Enemies2 = Make("Enemies2");
        GameObject[] Waves = { Make("Wave1", Enemies2), Make("Wave2", Enemies2, false) };
        foreach (GameObject Wave in Waves)
            for (int i = 0; i < 2; i++)
                Enemy("Enemy", "EnemyBody", Wave, 20 + i);
        foreach (int x in new[] { 1, 3, 8 })
            Enemy("Guard", "Enemy", Enemies2, x);
        Game_Manager Game = Make("Game_Manager").AddComponent<Game_Manager>();
        Game.Waves = Waves;
        // There is one total for each of 30 levels, indexed by LevelNo 0 to 29; 7 is the 2 + 2
        // wave enemies plus the 3 guards.
        Game.TotalEnemies = Enumerable.Repeat(7, 30).ToArray();

        // This one frame runs every Start before the first command and leaves Time.time at 1/64.
        Engine.Frame(Step);
    }

    /// <summary>A grenade, as the controller asset would spawn it, thrown to a position.</summary>
    public static Gernade Throw(Vector3 position)
    {
        GameObject Grenade = Make("Grenade");
        Grenade.transform.position = position;
        Grenade.AddComponent<AudioSource>();
        // Awake runs here, before the shell, explosion and sounds are set below; they are in place
        // by the next frame's Start.
        Gernade Shell = Grenade.AddComponent<Gernade>();
        Shell.GernadeShell = Make("GernadeShell", Grenade);
        Shell.Explosion = Make("Explosion", Grenade, false);
        Shell.Sound = new[] { new AudioClip { name = "Throw" }, new AudioClip { name = "Blast" } };
        return Shell;
    }

    /// <summary>
    /// 1/64 is exact in binary, so frame times add up without rounding: 64 frames make exactly one
    /// second.
    /// </summary>
    public const float Step = 1 / 64f;

    public static void Wait(float seconds)
    {
        // The frame count is rounded up: Wait(0.1) is 6.4 steps, so 7 frames; zero or a negative
        // time runs none.
        for (int i = 0; i < System.Math.Ceiling(seconds / Step); i++)
            Engine.Frame(Step);
    }

    static void Enemy(string name, string tag, GameObject parent, float x)
    {
        GameObject Body = Make(name, parent);
        Body.tag = tag;
        Body.transform.position = new Vector3(x, 0, 0);
        Body.AddComponent<Enemy_Controller>();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject Made = new GameObject(name);
        Made.transform.parent = parent?.transform;
        Made.SetActive(active);
        return Made;
    }
}
