/*
 * Writes three WeaponLv values in turn. After each one, it logs the weapon damage begin point,
 * increment gap and damage from Balance for one weapon index: first 29, then 0, then 1. Only the
 * first block formats these values with XXLUnit.NumberToXXL; the other two log them as returned.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Each assignment comes before its three log lines, so those logs are taken with that
        // WeaponLv in place.
        Singleton<RzPlayerPrefs>.Instance.WeaponLv = "200000000000000000000000000003";
        Debug.Log("Weapon Dmg Begin: " + XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetWeaponDmgBeginPoint(29)));
        Debug.Log("Weapon Dmg Gap : " + XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetWeaponDmgIncrementGap(29)));
        Debug.Log("Weapon Dmg : " + XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetWeaponDmg(29)));

        Singleton<RzPlayerPrefs>.Instance.WeaponLv = "500000000000000000000000000000";
        Debug.Log("Weapon Dmg Begin: " + Singleton<Balance>.Instance.GetWeaponDmgBeginPoint(0));
        Debug.Log("Weapon Dmg Gap : " + Singleton<Balance>.Instance.GetWeaponDmgIncrementGap(0));
        Debug.Log("Weapon Dmg : " + Singleton<Balance>.Instance.GetWeaponDmg(0));

        Singleton<RzPlayerPrefs>.Instance.WeaponLv = "520000000000000000000000000000";
        Debug.Log("Weapon Dmg Begin: " + Singleton<Balance>.Instance.GetWeaponDmgBeginPoint(1));
        Debug.Log("Weapon Dmg Gap : " + Singleton<Balance>.Instance.GetWeaponDmgIncrementGap(1));
        Debug.Log("Weapon Dmg : " + Singleton<Balance>.Instance.GetWeaponDmg(1));
    }
}
