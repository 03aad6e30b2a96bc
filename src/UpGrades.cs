using UnityEngine;

/// <summary>
/// The weapons' upgraded ammo, set on the scene's object: magazines go into the weapons' unit
/// banks, bullets into the internal banks (PlayerController.StartPlayer_WithUpgrades).
/// </summary>
public class UpGrades : MonoBehaviour
{
    public static UpGrades Instance;
    public int PriamryWeaponMagazine, SecondaryWeapon_M4A1_Magazine, SecondaryWeapon_ShotGun_Magazine;
    public int PriamryWeaponBullets, SecondaryWeapon_M4A1_Bullets, SecondaryWeapon_ShotGun_Bullets;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
