using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds every weapon of the player and keeps only the selected one active. AmmoDisplay sets index
/// and starts SwitchWeapons on each swap.
/// </summary>
[Serializable]
public class WeaponManager : MonoBehaviour
{
    public List<WeaponScript> allWeapons;
    public int index;
    public WeaponScript SelectedWeapon;

    public void Start()
    {
        for (var i = 0; i < allWeapons.Count; ++i)
            allWeapons[i].gameObject.SetActive(i == index);
        SelectedWeapon = allWeapons[index];
    }

    public IEnumerator SwitchWeapons(GameObject oldWeapon, GameObject newWeapon)
    {
        oldWeapon.SetActive(false);
        newWeapon.SetActive(true);
        SelectedWeapon = newWeapon.GetComponent<WeaponScript>();
        yield break;
    }
}
