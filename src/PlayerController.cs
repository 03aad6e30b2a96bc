/*
 * Routes on-screen buttons to the vp_FPInput singleton and keeps ammo, missiles and wave progress
 * in step with saved preferences. Start registers Instance and schedules StartPlayer_WithUpgrades,
 * which fills the inventory banks. Update asks Game_Manager for waves and reapplies zoom. Fire,
 * Crouch and Zoom_In_Out use bool flags so that a press acts once or toggles.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
public class PlayerController : MonoBehaviour
{

    public static PlayerController Instance;
    vp_PlayerInventory PlayerInventory;
    public GameObject[] Enemies;
    public GameObject[] WeaponImage;
    bool FirstTime;
    bool Zoom_Check;
    bool Crouch_Check;
    bool Fire_Check;
    bool MF_Check;
    public Text Timer;

    public GameObject Body;

    private void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        PlayerInventory = gameObject.GetComponent<vp_PlayerInventory>();
        Fire_Check = true;

        // The inventory is filled 0.1 seconds after Start, through Invoke, rather than here.
        Invoke("StartPlayer_WithUpgrades", 0.1f);

        Enemies = GameObject.FindGameObjectsWithTag("EnemyBody");
        if (Enemies.Length <= 0)
        {
            MF_Check = true;
        }


        // The Sound preference defaults to 1. A value of 0 mutes the player by disabling its
        // AudioListener.
        if (PlayerPrefs.GetInt("Sound", 1) == 0)
        {
            gameObject.GetComponent<AudioListener>().enabled = false;
        }

        if (AllAds.Instance.banner.IsOnScreen)
            AllAds.Instance.DestroyAdmobBanner();
    }
    void StartPlayer_WithUpgrades()
    {

        // Banks 0 to 2 get the primary, M4A1 and shotgun magazines, and the internal banks get
        // their bullets. Banks 3 and 4 get the saved grenade and missile counts, which default to
        // 0.
        PlayerInventory.UnitBankInstances[0].DoAddUnits(UpGrades.Instance.PriamryWeaponMagazine);
        PlayerInventory.UnitBankInstances[1].DoAddUnits(UpGrades.Instance.SecondaryWeapon_M4A1_Magazine);
        PlayerInventory.UnitBankInstances[2].DoAddUnits(UpGrades.Instance.SecondaryWeapon_ShotGun_Magazine);

        PlayerInventory.m_InternalUnitBanks[0].DoAddUnits(UpGrades.Instance.PriamryWeaponBullets);
        PlayerInventory.m_InternalUnitBanks[1].DoAddUnits(UpGrades.Instance.SecondaryWeapon_M4A1_Bullets);
        PlayerInventory.m_InternalUnitBanks[2].DoAddUnits(UpGrades.Instance.SecondaryWeapon_ShotGun_Bullets);

        PlayerInventory.UnitBankInstances[3].DoAddUnits(PlayerPrefs.GetInt("Grenades", 0));
        PlayerInventory.UnitBankInstances[4].DoAddUnits(PlayerPrefs.GetInt("Missiles", 0));
        // A value of 1, the default, drops the shotgun bank and 2 drops the M4A1 bank. Any other
        // value keeps both.
        switch (PlayerPrefs.GetInt("Secondary_Weapon", 1))
        {
            case 1:
                PlayerInventory.TryRemoveUnitBank(PlayerInventory.UnitBankInstances[2]);
                break;
            case 2:
                PlayerInventory.TryRemoveUnitBank(PlayerInventory.UnitBankInstances[1]);
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // With no EnemyBody left and kills below this level's total, the next wave is requested.
        // This repeats every frame until enemies appear.
        if (GameObject.FindGameObjectsWithTag("EnemyBody").Length > 0)
        {

        }
        else if (Game_Manager.Instance.EnemyKilled < Game_Manager.Instance.TotalEnemies[PlayerPrefs.GetInt("LevelNo", 0)])
        {
            Game_Manager.Instance.Call_Next_Wave();
        }


        // While the flag is on, zoom is forced active each frame.
        if (Zoom_Check)
        {
            vp_FPInput.Instance.FPPlayer.Zoom.Active = true;
        }
    }

    public void Fire()
    {
        vp_FPInput.Instance.Fire();
        // Only the first shot alerts enemies. FirstTime stays false if no EnemyBody exists, so a
        // later shot retries.
        if (!FirstTime)
        {
            Enemies = GameObject.FindGameObjectsWithTag("EnemyBody");
            if (Enemies.Length != 0)
            {
                for (int i = 0; i <= Enemies.Length - 1; i++)
                {
                    if (Enemies[i].name == "Enemy")
                    {
                        Enemies[i].GetComponent<Enemy_Controller>().TimetoAlert();
                    }
                }
                FirstTime = true;
            }

        }

        // Missiles are deducted once per press. With 3 saved and the launcher selected, repeated
        // Fire calls before StopFire leave 2.
        if (Fire_Check)
        {
            if (vp_FPPlayerEventHandler.Instance.CurrentWeaponName.Get() == "5RocketLauncher" && PlayerPrefs.GetInt("Missiles", 0) >= 1)
            {
                PlayerPrefs.SetInt("Missiles", PlayerPrefs.GetInt("Missiles", 0) - 1);
                print(PlayerPrefs.GetInt("Missiles", 0));
            }
            Fire_Check = false;
        }
    }

    public void StopFire()
    {
        vp_FPInput.Instance.StopFire();
        Fire_Check = true;
    }
    public void Reload()
    {
        vp_FPInput.Instance.Reload();
    }
    public void Crouch()
    {
        // Each call flips crouch on or off.
        if (!Crouch_Check)
        {
            vp_FPInput.Instance.Crouch();
            Crouch_Check = true;
        }
        else
        {
            vp_FPInput.Instance.StopCrouch();
            Crouch_Check = false;
        }
    }
    public void StopCrouch()
    {
        vp_FPInput.Instance.StopCrouch();
    }
    public void Run()
    {
        vp_FPInput.Instance.Run();
    }
    public void StopRun()
    {
        vp_FPInput.Instance.StopRun();
    }
    public void WeaponChange()
    {
        vp_FPInput.Instance.WeaponChange();
    }
    public void Zoom_In_Out()
    {
        // Switching on only sets the flag, and Update applies it. Switching off clears zoom at
        // once.
        if (!Zoom_Check)
        {
            Zoom_Check = true;
        }
        else
        {
            vp_FPInput.Instance.FPPlayer.Zoom.Active = false;
            Zoom_Check = false;
        }
    }
}
