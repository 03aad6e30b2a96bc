// Stand-in for the first-person controller asset (the vp_ classes): unit banks that count, and
// input calls that set and print the player state that they name. Nothing moves, aims or shoots.
using System;
using System.Collections.Generic;
using UnityEngine;

public class vp_UnitBankInstance
{
    public string Name;
    public int Count;
    public vp_UnitBankInstance(string name) { Name = name; }
    public void DoAddUnits(int units) { Count += units; }
    public override string ToString() { return Name + " " + Count; }
}

public class vp_PlayerInventory : MonoBehaviour
{
    public List<vp_UnitBankInstance> UnitBankInstances = new List<vp_UnitBankInstance>();
    public List<vp_UnitBankInstance> m_InternalUnitBanks = new List<vp_UnitBankInstance>();
    public bool TryRemoveUnitBank(vp_UnitBankInstance bank) { return UnitBankInstances.Remove(bank); }
}

public class vp_Activity
{
    public bool Active;
    public override string ToString() { return Active.ToString(); }
}

public class vp_Value<T>
{
    public T Value;
    public T Get() { return Value; }
    public override string ToString() { return Value + ""; }
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
    public static vp_FPPlayerEventHandler Instance;
    public vp_Activity Attack = new vp_Activity(), Crouch = new vp_Activity(), Run = new vp_Activity(), Zoom = new vp_Activity();
    public string[] Weapons;
    public vp_Value<string> CurrentWeaponName = new vp_Value<string>();
    void Awake() { Instance = this; }
    void Start() { CurrentWeaponName.Value = Weapons[0]; }
}

public class vp_FPInput : MonoBehaviour
{
    public static vp_FPInput Instance;
    public vp_FPPlayerEventHandler FPPlayer { get { return GetComponent<vp_FPPlayerEventHandler>(); } }
    void Awake() { Instance = this; }

    public void Fire() { Set("Attack", FPPlayer.Attack, true); }
    public void StopFire() { Set("Attack", FPPlayer.Attack, false); }
    public void Crouch() { Set("Crouch", FPPlayer.Crouch, true); }
    public void StopCrouch() { Set("Crouch", FPPlayer.Crouch, false); }
    public void Run() { Set("Run", FPPlayer.Run, true); }
    public void StopRun() { Set("Run", FPPlayer.Run, false); }
    public void Reload() { Debug.Log("Reload " + FPPlayer.CurrentWeaponName.Get()); }

    public void WeaponChange()
    {
        string[] weapons = FPPlayer.Weapons;
        FPPlayer.CurrentWeaponName.Value = weapons[(Array.IndexOf(weapons, FPPlayer.CurrentWeaponName.Value) + 1) % weapons.Length];
        Debug.Log("Weapon " + FPPlayer.CurrentWeaponName.Value);
    }

    static void Set(string state, vp_Activity activity, bool active)
    {
        activity.Active = active;
        Debug.Log(state + " " + active);
    }
}

public class vp_SimpleHUD : MonoBehaviour { }
public class vp_SimpleCrosshair : MonoBehaviour { }
