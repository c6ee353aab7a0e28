/*
 * Each frame, reads the selected weapon's ammo from the WeaponManager and passes its bullet count
 * to the Hud component, and while the game state is 1 draws on-screen fire, reload and swap
 * buttons. Awake caches screen-scaled rectangles and a three-slot weapon list, and Update and
 * OnGUI rely on those cached references. The swap button steps the static current_weapon slot
 * 0→1→2→0 and asks the WeaponManager to switch between the matching allWeapons entries.
 * highlight_alpha eases between 0.3 and 0.9 to mark the current weapon.
 */
using System;
using UnityEngine;

[Serializable]
public class AmmoDisplay : MonoBehaviour
{
    public GUISkin guiStyle;
    public GUISkin guiSkin;
    public bool display = true;
    private int bulletsLeft;
    private int clips;
    private WeaponScript weaponscript;
    private WeaponManager weaponManager;
    public Transform weapons_;
    private WeaponScript currentWeapon;
    private float highlight_alpha;
    Vector2 fire_button, swap_btn;
    private Rect rect_reload, rect_swap, rect_fire, rect_bullets, rect_healthpack;
    private GameObject hud;

    // Use this for initialization
    public void Awake()
    {
        weaponManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
        // Each slot holds an index into allWeapons: slot 0 is 0, slot 1 is the saved "Equiqqed"
        // value (1 if unset), and slot 2 is 2.
        weapons_collection = new int[3];
        weapons_collection[0] = 0;
        weapons_collection[1] = PlayerPrefs.GetInt("Equiqqed", 1);
        current_weapon = 0;
        weapons_collection[2] = 2;

        // Integer division gives pixel sizes: on 1280x720 the fire button is 160x144.
        fire_button.x = Screen.width / 8;
        fire_button.y = Screen.height / 5;

        swap_btn.x = 0.11f * Screen.width;
        swap_btn.y = 0.064f * Screen.height;

        rect_reload = new Rect(Screen.width - (Screen.width / 10) - (Screen.width / 40), (Screen.height / 2), Screen.width / 11.5f, Screen.height / 8);
        rect_swap = new Rect(0.75f * Screen.width, 0.83f * Screen.height, swap_btn.x, swap_btn.y);
        // Anchored bottom-right with 1/40-screen margins: on 1280x720, x = 1280-160-32 = 1088 and
        // y = 720-180-18 = 522.
        rect_fire = new Rect(Screen.width - fire_button.x - (Screen.width / 40), Screen.height - (Screen.height / 4) - (Screen.height / 40), fire_button.x, fire_button.y);
        rect_bullets = new Rect(Screen.width - fire_button.x - (Screen.width / 40), Screen.height - (Screen.height / 5) - (Screen.height / 40), fire_button.x, fire_button.y);

        hud = GameObject.Find("Main_flow").transform.FindChild("hud").gameObject;
    }

    // Update is called once per frame
    public void Update()
    {
        // If nothing is selected, the previous weaponscript is kept.
        if (weaponManager.SelectedWeapon) weaponscript = weaponManager.SelectedWeapon.GetComponent<WeaponScript>();
        if (!weaponscript) return;
        if (weaponscript.GunType == WeaponScript.gunType.MACHINE_GUN)
        {
            bulletsLeft = weaponscript.machineGun.bulletsLeft;
            clips = weaponscript.machineGun.clips;
        }
        // Only machine gun and shotgun refresh bulletsLeft, so for the grenade launcher the last
        // gun's count stays.
        if (weaponscript.GunType == WeaponScript.gunType.SHOTGUN)
        {
            bulletsLeft = weaponscript.ShotGun.bulletsLeft;
            clips = weaponscript.ShotGun.clips;
        }
        if (weaponscript.GunType == WeaponScript.gunType.GRENADE_LAUNCHER) clips = weaponscript.grenadeLauncher.ammoCount;

        // After a switch, alpha eases toward 0.3, and once it drops below 0.32 currentWeapon
        // catches up so OnGUI can fade it back to 0.9.
        if (currentWeapon != weaponManager.SelectedWeapon)
        {
            highlight_alpha = Mathf.Lerp(highlight_alpha, 0.3f, Time.deltaTime * 20);
            if (highlight_alpha < 0.32f) currentWeapon = weaponManager.SelectedWeapon;
        }
        // Slot 2 always reports zero bullets to the Hud.
        if (current_weapon != 2) ((Hud)hud.GetComponent(typeof(Hud))).bullets_left = bulletsLeft;
        else ((Hud)hud.GetComponent(typeof(Hud))).bullets_left = 0;

    }
    public void OnGUI()
    {
        if (Main_flow.game_state == 11) return;
        if (Main_flow.game_state != 1) return;
        if (!display) return;
        GUI.skin = guiStyle;
        int next_slot;

        {
            Color prev_col = GUI.color;
            prev_col.a = 0.9f;
            GUI.color = prev_col;


            // RepeatButton is true on every frame it is held, giving continuous fire on
            // non-Android platforms.
            if (GUI.RepeatButton(new Rect(rect_fire), "", guiSkin.customStyles[0]))
                if (Application.platform != RuntimePlatform.Android) weaponManager.SelectedWeapon.machineGunFire();
            if (GUI.Button(new Rect(rect_reload), "", guiSkin.customStyles[10]))
            {

            }
            if (GUI.Button(new Rect(rect_swap), "", guiSkin.customStyles[18]))
            {
                // Slot 2 wraps back to slot 0.
                if (current_weapon > 1) next_slot = 0;
                else next_slot = current_weapon + 1;

                weaponManager.index = weapons_collection[next_slot];
                // The old slot is the switch source, so current_weapon must advance only after
                // this call.
                StartCoroutine(weaponManager.SwitchWeapons(weaponManager.allWeapons[weapons_collection[current_weapon]].gameObject, weaponManager.allWeapons[weapons_collection[next_slot]].gameObject));
                if (current_weapon > 1) current_weapon = 0;
                else current_weapon++;

            }


            if (weaponscript && weaponscript.GunType != WeaponScript.gunType.KNIFE)
            {

                if (weaponscript.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
                {


                }
            }

            if (weaponManager)
            {
                GUILayout.BeginArea(new Rect(0, 0, Screen.width, 30)); //Wepon Column
                GUILayout.BeginHorizontal();
                // Every weapon entry sets the GUI alpha, and the highlight applies only when the
                // entry is both currentWeapon and the selection.
                for (int i = 0; i < weaponManager.allWeapons.Count; i++)
                    if (weaponManager.allWeapons[i] == currentWeapon && currentWeapon == weaponManager.SelectedWeapon)
                    {
                        highlight_alpha = Mathf.Lerp(highlight_alpha, 0.9f, Time.deltaTime * 20);
                        Color bg = GUI.color;
                        bg.a = highlight_alpha;
                        GUI.color = bg;
                    }
                    else
                    {
                        Color bg = GUI.color;
                        bg.a = 0.3f;
                        GUI.color = bg;
                    }
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
            }
        }
    }


    [NonSerialized]
    public static int current_weapon = 0;
    private int[] weapons_collection;
    public Vector2 pos_texture;
}
