using System;
using UnityEngine;

/// <summary>
/// One weapon of the WeaponManager. Each shot takes one round of the gun's ammo and spawns the
/// projectile prefab at the muzzle, facing the muzzle's way.
/// </summary>
[Serializable]
public class WeaponScript : MonoBehaviour
{
    public enum gunType { MACHINE_GUN, GRENADE_LAUNCHER, SHOTGUN, KNIFE }

    [Serializable]
    public class Gun
    {
        public int bulletsLeft;
        public int clips;
    }

    [Serializable]
    public class Launcher
    {
        public int ammoCount;
    }

    public gunType GunType;
    public Gun machineGun;
    public Gun ShotGun;
    public Launcher grenadeLauncher;
    //a Bullet, or a Projectile with a Rigidbody
    public GameObject projectile;
    //spawn point of the projectile; its ParticleEmitter is the muzzle flash
    public Transform muzzlePoint;
    //seconds between shots
    public float fireRate = 0.1f;
    //speed given to a projectile's Rigidbody in m/s
    public float launchSpeed = 30;
    private float nextFireTime;

    public void Update()
    {
        // The flash shows until the next shot is due.
        if (Time.time >= nextFireTime) muzzlePoint.gameObject.particleEmitter.emit = false;
    }

    public void machineGunFire()
    {
        if (Time.time < nextFireTime) return;
        if (GunType == gunType.MACHINE_GUN)
        {
            if (machineGun.bulletsLeft <= 0) return;
            machineGun.bulletsLeft--;
        }
        if (GunType == gunType.SHOTGUN)
        {
            if (ShotGun.bulletsLeft <= 0) return;
            ShotGun.bulletsLeft--;
        }
        if (GunType == gunType.GRENADE_LAUNCHER)
        {
            if (grenadeLauncher.ammoCount <= 0) return;
            grenadeLauncher.ammoCount--;
        }
        nextFireTime = Time.time + fireRate;
        GameObject shot = Instantiate(projectile, muzzlePoint.position, muzzlePoint.rotation) as GameObject;
        if (shot.GetComponent<Rigidbody>()) shot.GetComponent<Rigidbody>().velocity = muzzlePoint.forward * launchSpeed;
        muzzlePoint.gameObject.particleEmitter.emit = true;
        // Index 1 of allWeapons is the MP5, which level 2's "USE MP5" asks for.
        if (GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>().index == 1)
            PlayerPrefs.SetInt("Machine_gun_used", PlayerPrefs.GetInt("Machine_gun_used", 0) + 1);
    }
}
