/*
 * Runs one level's in-game screens. The static game_state picks what OnGUI draws: the hit overlay,
 * the death fade, the failed screen, the cleared screen or the pause screen. Update and
 * FixedUpdate change that state when Escape is pressed or when the health stored in PlayerPrefs
 * reaches zero. Health exists only under the "health_player" key, which Start, Get_Hit and
 * FixedUpdate all read and write. anim_state orders the death steps, and the end and pause screens
 * share one set of buttons and a missions/stats panel that show_stats switches between.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Main_flow : MonoBehaviour {
    /// <summary>
    /// Static, so other scripts can read or set it. Start resets it to 1 on each scene load, and
    /// this class reacts to the values 1, 2, 3 and 11.
    /// </summary>
    public static int game_state;
    /// <summary>
    /// The state that the pause screen's resume button restores.
    /// </summary>
    private int old_game_state;
    /// <summary>
    /// Virtual screen size. Start sets it to 1280 by 800, and every Rect below is laid out in that
    /// space.
    /// </summary>
    private float Swidth;
    private float Sheight;
    /// <summary>
    /// 1 while alive, 2 while the death fade runs, 3 once the failed screen shows. Only FixedUpdate
    /// and Death_anim advance it.
    /// </summary>
    private int anim_state;
    /// <summary>
    /// Needed because Mission_Accomplished runs on every OnGUI call; this flag lets the money
    /// reward be paid only once.
    /// </summary>
    private bool reward_accepted;
    public bool mission_failed;
    public Texture bg;
    public Texture dead_blood;
    public Texture full_red;
    public Texture mission_fail;
    public Texture gameover_tx;
    public Texture levelclear_tx;
    public Texture game_pause_tx;
    public Texture money;
    public Texture game_pause_btn;
    public Texture[] mission_check_box;
    public Texture restart_button;
    public Texture next_level_btn;
    public Texture stats_btn;
    public Texture obj_btn;
    public Texture box_level_tx;
    /// <summary>
    /// Get_Hit sets this to 1 and blood_show lowers it by 0.02 per OnGUI call, so the overlay fades
    /// out after 50 calls. Values below zero are simply drawn invisible.
    /// </summary>
    private float alpha_gui = -1;
    /// <summary>
    /// Starts at -1, so the red fill stays invisible for the first 100 fade steps.
    /// </summary>
    private float alpha_death = -1;
    /// <summary>
    /// Update reads this request flag. Setting it to true from any code opens the pause screen on
    /// the next frame.
    /// </summary>
    public bool game_pause;
    public float pos_x;
    public float pos_y;
    public GUISkin gui_skin;
    /// <summary>
    /// Indexed by mission number. Each value selects a texture in mission_check_box, so every value
    /// must be a valid index into that array.
    /// </summary>
    public int[] local_missions;
    /// <summary>
    /// Turns false once the failed screen finds no "zombie"-tagged object, which stops the search
    /// in each physics step.
    /// </summary>
    private bool isZombieExist;
    private bool show_stats;
    public level_selection level_selection_;
    private Achivements objectives;

    public void Start() {
        level_selection_ = new level_selection();
        anim_state = 1;
        Swidth = 1280;
        Sheight = 800;
        reward_accepted = false;
        old_game_state = game_state;
        // Restores normal time, because the pause screen stops it with Time.timeScale = 0.
        Time.timeScale = 1;
        // Armor sets the starting health. Type 0 only raises health back to 100 if it is lower.
        // Types 1 to 3 give 140, 160 or 200, then reset to 0 so the bonus lasts for a single scene
        // load. Any other value leaves health as stored.
        int armor_type = PlayerPrefs.GetInt("Armor_Type", 0);
        if (armor_type == 0) {
            if (PlayerPrefs.GetInt("health_player", 100) < 100) PlayerPrefs.SetInt("health_player", 100);
        } else if (armor_type == 1) {
            PlayerPrefs.SetInt("health_player", 140);
            PlayerPrefs.SetInt("Armor_Type", 0);
        } else if (armor_type == 2) {
            PlayerPrefs.SetInt("health_player", 160);
            PlayerPrefs.SetInt("Armor_Type", 0);
        } else if (armor_type == 3) {
            PlayerPrefs.SetInt("health_player", 200);
            PlayerPrefs.SetInt("Armor_Type", 0);
        }
        game_state = 1;
        isZombieExist = true;
        show_stats = false;
        // A new array of zeros on every load, so each mission starts on mission_check_box[0].
        local_missions = new int[70];
        // The scene must contain an object named "Objectives" with an Achivements component,
        // because the stats panel reads its counters.
        objectives = GameObject.Find("Objectives").GetComponent<Achivements>();
    }

    public void OnGUI() {
        // Called first on every OnGUI pass with the 1280 by 800 size that all Rects below assume.
        MainMenu.AutoResize((int)Swidth, (int)Sheight);
        // While the player is alive, the hit overlay is drawn on every call with the fading alpha.
        // GUI.color keeps that alpha for anything drawn later in the same call, which is why the
        // end and pause screens set it back to 1.
        if (anim_state == 1) {
            Color color = GUI.color;
            color.a = alpha_gui;
            GUI.color = color;
            Hit_anim();
        }
        if (game_state == 2) {
            // A new Death_anim is started on every OnGUI call. Its code before the yield runs at
            // once, so each call draws one step of the fade.
            if (anim_state == 2) StartCoroutine(Death_anim());
            if (anim_state == 3) Mission_Failed();
        }
        if (game_state == 3) Mission_Accomplished();
        if (game_state == 11) {
            // Time is stopped again on every call while paused. Only the resume button and the
            // scene-loading buttons set it back to 1.
            Time.timeScale = 0;
            Game_Pause();
        }
    }

    public void blood_show() {
        alpha_gui -= 0.02f;
    }

    public void Update() {
        // Escape only raises the flag. The block below handles it the same way as a request made
        // by other code.
        if (Input.GetKeyDown(KeyCode.Escape)) game_pause = true;
        if (game_pause) {
            game_pause = false;
            // Remembered so the resume button can return to the state from before the pause; a
            // second pause keeps it.
            if (game_state != 11) old_game_state = game_state;
            game_state = 11;
            Time.timeScale = 0;
        }
    }

    public void FixedUpdate() {
        // Fires only once, because anim_state moves to 2 and later steps skip this even while
        // health is still at or below zero. Resetting alpha_death restarts the fade from
        // invisible.
        if (PlayerPrefs.GetInt("health_player", 100) <= 0 && anim_state == 1) {
            mission_failed = true;
            game_state = 2;
            anim_state = 2;
            alpha_death = -1;
            Handheld.Vibrate();
        }
        // While the failed screen shows, one zombie-tagged object is destroyed per physics step
        // until none are left.
        if (anim_state == 3 && isZombieExist) {
            GameObject zombie = GameObject.FindGameObjectWithTag("zombie");
            if (zombie != null) {
                Destroy(zombie);
                isZombieExist = true;
            } else isZombieExist = false;
        }
    }

    public void Hit_anim() {
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), bg);
        blood_show();
    }

    /// <summary>
    /// Each call draws the blood texture, then full_red at alpha alpha_death, then raises
    /// alpha_death by 0.01. Starting from -1, alpha_death passes 0.7 after 171 calls, when it
    /// reaches 0.71. Every call after that waits one second of scaled time before setting
    /// anim_state to 3, and its increment runs only after that wait.
    /// </summary>
    public IEnumerator Death_anim() {
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), dead_blood);
        Color color = GUI.color;
        color.a = alpha_death;
        GUI.color = color;
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), full_red);
        if (alpha_death > 0.7f) {
            yield return new WaitForSeconds(1);
            anim_state = 3;
        }
        alpha_death += 0.01f;
    }

    /// <summary>
    /// Each hit removes 20 stored health and restarts the overlay at full alpha. From 100 health,
    /// five hits reach 0 and FixedUpdate starts the death sequence; 200 health from armor takes ten
    /// hits.
    /// </summary>
    public void Get_Hit() {
        alpha_gui = 1;
        Handheld.Vibrate();
        PlayerPrefs.SetInt("health_player", PlayerPrefs.GetInt("health_player", 100) - 20);
    }

    public void Mission_Failed() {
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), mission_fail);
        // Centred horizontally. For example, a texture 400 pixels wide is placed at x = 640 - 200
        // = 440.
        GUI.DrawTexture(new Rect(Swidth / 2 - gameover_tx.width / 2, 50, gameover_tx.width, gameover_tx.height), gameover_tx);
        Level_End_Buttons();
        // The panel group starts 50 pixels left of the screen centre. Rects inside it are relative
        // to that point, so the box and its contents sit in the right half of the screen.
        GUI.BeginGroup(new Rect(Swidth / 2 - 50, 0, Swidth, Sheight));
        GUI.DrawTexture(new Rect(0, Sheight / 2 - box_level_tx.height, box_level_tx.width * 2.5f, box_level_tx.height * 2.5f), box_level_tx);
        // Level_End_Buttons, drawn just above, toggles show_stats, so a click switches the panel
        // on the next pass.
        if (!show_stats) Show_Missions(); else Show_Stats();
        GUI.EndGroup();
    }

    public void Show_Stats() {
        GUI.DrawTexture(new Rect(50, 220, stats_btn.width, stats_btn.height), stats_btn);
        GUI.Label(new Rect(150, 300, 100, 100), "Total Score\t\t" + objectives.local_score.ToString(), gui_skin.customStyles[13]);
        GUI.Label(new Rect(150, 350, 100, 100), "Zombies Killed\t\t" + objectives.local_zombies_killed.ToString(), gui_skin.customStyles[13]);
        GUI.Label(new Rect(150, 400, 100, 100), "Headshots\t\t" + objectives.local_headshots.ToString(), gui_skin.customStyles[13]);
    }

    public void Show_Missions() {
        // Each level has three missions, counted from scene index 2: first = 3 × index - 5. Scene
        // 2 shows missions 1 to 3, and scene 5 shows missions 10 to 12. With 70 entries in
        // local_missions, the indexes stay in range only for scene indexes 2 to 24, and mission
        // texts exist up to scene 21.
        int first = (Application.loadedLevel - 1) * 3 - 2;
        GUI.DrawTexture(new Rect(54, 355, mission_check_box[0].width, mission_check_box[0].height), mission_check_box[local_missions[first]]);
        GUI.DrawTexture(new Rect(60, 220, obj_btn.width, obj_btn.height), obj_btn);
        GUI.Label(new Rect(105, 320, 200, 100), Missions_Discription(first), gui_skin.customStyles[13]);
        GUI.DrawTexture(new Rect(54, 415, mission_check_box[0].width, mission_check_box[0].height), mission_check_box[local_missions[first + 1]]);
        GUI.Label(new Rect(105, 380, 100, 100), Missions_Discription(first + 1), gui_skin.customStyles[13]);
        GUI.DrawTexture(new Rect(54, 475, mission_check_box[0].width, mission_check_box[0].height), mission_check_box[local_missions[first + 2]]);
        GUI.Label(new Rect(105, 440, 100, 100), Missions_Discription(first + 2), gui_skin.customStyles[13]);
    }

    /// <summary>
    /// Uses the same three-per-level numbering, but for a given level number and always with the
    /// first check-box texture. The reward shown matches Mission_Accomplished's payout: level 4
    /// lists missions 7 to 9 and a reward of 150.
    /// </summary>
    public void Show_Missions_Levels(int level) {
        GUI.DrawTexture(new Rect(30, 108 + mission_check_box[0].height, mission_check_box[0].width, mission_check_box[0].height), mission_check_box[0]);
        GUI.Label(new Rect(80, 105, 100, 100), Missions_Discription((level - 1) * 3 - 2), gui_skin.customStyles[13]);
        GUI.DrawTexture(new Rect(30, 153 + mission_check_box[0].height, mission_check_box[0].width, mission_check_box[0].height), mission_check_box[0]);
        GUI.Label(new Rect(80, 150, 100, 100), Missions_Discription((level - 1) * 3 - 1), gui_skin.customStyles[13]);
        GUI.DrawTexture(new Rect(30, 198 + mission_check_box[0].height, mission_check_box[0].width, mission_check_box[0].height), mission_check_box[0]);
        GUI.Label(new Rect(80, 195, 100, 100), Missions_Discription((level - 1) * 3), gui_skin.customStyles[13]);
        GUI.Label(new Rect(80, 260, 100, 100), "REWARD:  " + ((level - 1) * 50).ToString(), gui_skin.customStyles[13]);
        Debug.Log("REWARD:  " + ((level - 1) * 50).ToString());
    }

    public void Level_End_Buttons() {
        GUI.BeginGroup(new Rect(0, 0, Swidth, Sheight));
        // Loads the scene at build index 1, whatever the current level is.
        if (GUI.Button(new Rect(50, 240, next_level_btn.width, next_level_btn.height), string.Empty, gui_skin.customStyles[15])) {
            GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
            Application.LoadLevel(1);
        }
        if (GUI.Button(new Rect(20, 360, restart_button.width, restart_button.height), string.Empty, gui_skin.customStyles[14])) {
            GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
            // Reloading the current scene runs Start again, which resets the state, tops up health
            // and clears the missions.
            Application.LoadLevel(Application.loadedLevel);
        }
        // Only one toggle is drawn at a time, both at the same height: the stats button while
        // missions show, the objectives button while stats show.
        if (!show_stats) {
            if (GUI.Button(new Rect(-10, 480, stats_btn.width, stats_btn.height), string.Empty, gui_skin.customStyles[16])) {
                GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
                show_stats = true;
            }
        } else if (GUI.Button(new Rect(60, 480, obj_btn.width, obj_btn.height), string.Empty, gui_skin.customStyles[21])) {
            GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
            show_stats = false;
        }
        GUI.EndGroup();
    }

    public void Mission_Accomplished() {
        // Alpha goes back to 1 so this screen is not drawn with the alpha left by the hit overlay
        // earlier in the same call.
        Color color = GUI.color;
        color.a = 1;
        GUI.color = color;
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), mission_fail);
        GUI.DrawTexture(new Rect(Swidth / 2 - levelclear_tx.width / 2, 50, levelclear_tx.width, levelclear_tx.height), levelclear_tx);
        Level_End_Buttons();
        GUI.BeginGroup(new Rect(Swidth / 2 - 50, 0, Swidth, Sheight));
        GUI.DrawTexture(new Rect(0, Sheight / 2 - box_level_tx.height, box_level_tx.width * 2.5f, box_level_tx.height * 2.5f), box_level_tx);
        if (!show_stats) {
            Show_Missions();
            GUI.Label(new Rect(140, 520, 100, 100), "REWARD ", gui_skin.customStyles[12]);
            GUI.Label(new Rect(300, 520, 100, 100), ((Application.loadedLevel - 1) * 50).ToString(), gui_skin.customStyles[12]);
            GUI.DrawTexture(new Rect(400, 538, money.width, money.height), money);
        } else Show_Stats();
        GUI.EndGroup();
        // The payout is (scene index - 1) × 50, added to "Money"; scene 3 pays 100. The flag stops
        // the later OnGUI calls in this scene from adding it again.
        if (!reward_accepted) {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + (Application.loadedLevel - 1) * 50);
            reward_accepted = true;
        }
        // Runs on every call. For example, scene 3 checks the key "level2": a stored -1 becomes 1,
        // and any other value, including the default 0 for a missing key, is left as it is.
        string level_key = "level" + (Application.loadedLevel - 1).ToString();
        if (PlayerPrefs.GetInt(level_key, 0) == -1) PlayerPrefs.SetInt(level_key, 1);
    }

    public void Game_Pause() {
        Color color = GUI.color;
        color.a = 1;
        GUI.color = color;
        GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight), mission_fail);
        GUI.DrawTexture(new Rect(Swidth / 2 - game_pause_tx.width / 2, 50, game_pause_tx.width, game_pause_tx.height), game_pause_tx);
        Game_Pause_Buttons();
        GUI.BeginGroup(new Rect(Swidth / 2 - 50, 0, Swidth, Sheight));
        GUI.DrawTexture(new Rect(0, Sheight / 2 - box_level_tx.height, box_level_tx.width * 2.5f, box_level_tx.height * 2.5f), box_level_tx);
        if (!show_stats) Show_Missions(); else Show_Stats();
        GUI.EndGroup();
    }

    public void Game_Pause_Buttons() {
        GUI.BeginGroup(new Rect(0, 0, Swidth, Sheight));
        if (GUI.Button(new Rect(-10, 240, game_pause_btn.width, game_pause_btn.height), string.Empty, gui_skin.customStyles[27])) {
            GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
            Time.timeScale = 1;
            // Restores the state that Update saved before the pause, and restarts time so play
            // continues.
            game_state = old_game_state;
            game_pause = false;
        }
        if (GUI.Button(new Rect(50, 360, next_level_btn.width, next_level_btn.height), string.Empty, gui_skin.customStyles[15])) {
            GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
            Time.timeScale = 1;
            Application.LoadLevel(1);
        }
        if (GUI.Button(new Rect(20, 480, restart_button.width, restart_button.height), string.Empty, gui_skin.customStyles[14])) {
            GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
        }
        if (!show_stats) {
            if (GUI.Button(new Rect(-10, 600, stats_btn.width, stats_btn.height), string.Empty, gui_skin.customStyles[16])) {
                GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
                show_stats = true;
            }
        } else if (GUI.Button(new Rect(60, 600, obj_btn.width, obj_btn.height), string.Empty, gui_skin.customStyles[21])) {
            GameObject.Find("Sounds").GetComponent<Sounds>().Button_Sound();
            show_stats = false;
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Mission texts numbered 1 to 60, three per level, in the order Show_Missions reads them. Any
    /// other index returns an empty string, including the zero and negative indexes that level 1
    /// produces.
    /// </summary>
    public string Missions_Discription(int index) {
        switch (index) {
            case 1: return "KILL 10 ZOMBIES";
            case 2: return "2 HEADSHOTS";
            case 3: return "SCORE 1000 POINTS";
            case 4: return "KILL 25 ZOMBIES";
            case 5: return "USE MP5";
            case 6: return "USE ATLEAST 1 MEDIPACK";
            case 7: return "SURVIVE LONGER THAN 1 MINUTE";
            case 8: return "KILL THE MUTANT ZOMBIE";
            case 9: return "SCORE 2500 POINTS";
            case 10: return "10 HEADSHOTS";
            case 11: return "SCORE 4000 POINTS";
            case 12: return "PURCHASE BULLETPROOF VEST";
            case 13: return "SURVIVE LONGER THAN 2 MINUTE";
            case 14: return "KILL 10 ZOMBIES WITH DEAGLE";
            case 15: return "KILL 40 ZOMBIES";
            case 16: return "KILL 20 ZOMBIES WITH DEAGLE";
            case 17: return "SCORE 5000 POINTS";
            case 18: return "20 HEADSHOTS";
            case 19: return "KILL 30 ZOMBIES WITH MACHINE GUN";
            case 20: return "SCORE 7500 POINTS";
            case 21: return "NO HEADSHOTS";
            case 22: return "50 HEADSHOTS";
            case 23: return "SCORE 9000 POINTS";
            case 24: return "KILL ATLEAST 1 ZOMBIE WITH KNIFE";
            case 25: return "SURVIVE LONGER THAN 5:00 MINUTES";
            case 26: return "SCORE 11000 POINTS";
            case 27: return "KILL 70 ZOMBIES";
            case 28: return "KILL 100 ZOMBIES";
            case 29: return "SCORE 12000 POINTS";
            case 30: return "Do NOT USE MEDIPACK";
            case 31: return "KILL 100 ZOMBIES WITH SHOTGUN";
            case 32: return "SCORE 14000 POINTS";
            case 33: return "CLEAR MISSION WITH MORE THAN 85% HEALTH";
            case 34: return "100 HEADSHOTS";
            case 35: return "SCORE 8000 POINTS IN 5:00 MINUTES";
            case 36: return "KILL ATLEAST 5 ZOMBIES WITH KNIFE";
            case 37: return "SURVIVE LONGER THAN 7:00 MINUTES";
            case 38: return "SCORE 15000 POINTS";
            case 39: return "DO NOT USE MEDIPACK";
            case 40: return "KILL 250 ZOMBIES";
            case 41: return "SCORE 18000 POINTS";
            case 42: return "NO HEADSHOTS";
            case 43: return "KILL 100 ZOMBIES WITH SNIPER";
            case 44: return "SCORE 20000 POINTS";
            case 45: return "ATLEAST 30 HEADSHOTS";
            case 46: return "USE GRENADE";
            case 47: return "SCORE 22000 POINTS";
            case 48: return "NO HEADSHOTS";
            case 49: return "KILL 20 ZOMBIES WITH KNIFE";
            case 50: return "SCORE 25000 POINTS";
            case 51: return "DO NOT USE MEDIPACK";
            case 52: return "KILL 30 ZOMBIES WITH RPG";
            case 53: return "SCORE 10000 POINTS";
            case 54: return "5 HEADSHOTS";
            case 55: return "KILL 100 ZOMBIES";
            case 56: return "SCORE 35000 POINTS";
            case 57: return "NO HEADSHOTS FOR 2 MINUTES";
            case 58: return "KILL 500 ZOMBIES";
            case 59: return "SCORE 50000 POINTS";
            case 60: return "NO HEADSHOTS FOR 5 MINUTES";
            default: return string.Empty;
        }
    }
}
