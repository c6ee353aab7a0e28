/*
 * Drives one zombie enemy: while its pivot's z is above slap_position the root advances along +z,
 * otherwise the pivot faces the player character and closes in until within 2 units, where it
 * attacks. Bullet, grenade and rocket hits lower health and add to the shared Achivements score,
 * and Anim_Check then picks a hit reaction or death. Animator state tags (shoot, walk, slap, idle)
 * decide when a hit reaction returns to chasing and when attack damage reaches Main_flow. Start
 * must run before any hit or update, since it looks up the Animator, objectives and target.
 */
using System;
using UnityEngine;

[Serializable]
public class zombie_ai_l3 : MonoBehaviour {
	public Transform target;

	public float moveSpeed = 5.0f;

	public GameObject explossion;

	public GameObject fire;

	public Transform pivot_;

	private float initial_pivot;

	public int health = 0;

	private Animator animator_;

	/// <summary>
	/// Values set here: 0 before Start, 1 approach or chase, 2 dead, 3 hit reaction, 4 attacking.
	/// </summary>
	private int object_state = 0;

	private float slap_position = 9.910715f;

	private Transform transform_;

	private float death_time = 0.0f;

	/// <summary>
	/// Seconds since the last hit reaction began, increased every Update and reset by Anim_Check
	/// and Anim_Var_Check.
	/// </summary>
	private float shoot_count = 0.0f;

	/// <summary>
	/// Toggled between 1 and 2 by Attak_get. Each change is compared against last_anim_attack to
	/// time one blow to the player.
	/// </summary>
	private int anim_attack = 0;

	private int last_anim_attack = 0;

	private bool player_get_attack = false;

	private float attack_time = 0.0f;

	private Achivements objectives;

	public virtual void Start() {
		initial_pivot = pivot_.transform.position.y;
		objectives = GameObject.Find("Objectives").GetComponent<Achivements>();
		animator_ = pivot_.GetComponent<Animator>();
		object_state = 1;
		transform_ = transform;
		pivot_.transform.eulerAngles = new Vector3(pivot_.transform.eulerAngles.x, 180, pivot_.transform.eulerAngles.z);
		target = GameObject.Find("Character").transform;
		anim_attack = 0;
	}

	public virtual void Update() {
		bool shouldMove = false;
		if (object_state == 1) {
			if (pivot_.transform.position.z > slap_position) {
				transform_.position = new Vector3(transform_.position.x, transform_.position.y, transform_.position.z + Time.deltaTime * moveSpeed);
				shouldMove = true;
			}
		}
		if (!shouldMove && (object_state == 1)) {
			pivot_.transform.LookAt(target);
			// Within 2 units the chase stops and state 4 begins with anim_attack at 1, so the
			// first idle-tagged frame flips it to 2.
			if (Vector3.Distance(pivot_.transform.position, target.transform.position) >= 2) {
				Vector3 dir = pivot_.transform.forward;
				pivot_.transform.position = new Vector3(pivot_.transform.position.x - dir.x * Time.deltaTime * moveSpeed, pivot_.transform.position.y, pivot_.transform.position.z - dir.z * Time.deltaTime * moveSpeed);
			}
			else {
				object_state = 4;
				anim_attack = 1;
			}
		}
		else {
			if (object_state == 4) {
				Attak_get();
			}
		}

		shoot_count += Time.deltaTime;
	}

	public virtual void FixedUpdate() {
		// Pins the pivot to the height recorded in Start, so movement only changes x and z.
		pivot_.transform.position = new Vector3(pivot_.transform.position.x, initial_pivot, pivot_.transform.position.z);
		Anim_Var_Check();
		if(pivot_.transform.position.z < slap_position) {
			animator_.SetBool("Slapp", true);
		}
		// Three seconds after death the after-death component is enabled and the kill counted, once:
		// this script then stops.
		if (object_state == 2 && Time.time > death_time + 3) {
			GetComponent<Zombie_After_Death>().enabled = true;
			objectives.local_zombies_killed += 1;
			enabled = false;
		}
	}

	/// <summary>
	/// Hit strings not listed in the switch change nothing. Example: with health 30, a body hit
	/// leaves 10 and plays a hit reaction, while a head hit leaves -70 and kills.
	/// </summary>
	public virtual void Hit_Bullet(string hit) {
		// A dead zombie (state 2) takes no more hits, score or kills.
		if (object_state == 2) {
			return;
		}
		switch (hit) {
			case "fat_Z_leg": {
				health -= 10;
				objectives.local_score += 10;
				Anim_Check();
				break;
			}
			case "fat_Z_arm": {
				health -= 10;
				objectives.local_score += 10;
				Anim_Check();
				break;
			}
			case "fat_Z_body": {
				health -= 20;
				objectives.local_score += 20;
				Anim_Check();
				break;
			}
			case "fat_Z_head": {
				health -= 100;
				objectives.local_score += 100;
				objectives.local_headshots += 1;
				Anim_Check();
				break;
			}
		}
	}

	public virtual void Explossion_Grenade() {
		if (object_state == 2) {
			return;
		}
		// Forcing -1 sends Anim_Check into the death branch whatever the health was.
		health = -1;
		objectives.local_score += 10;
		Anim_Check();
		Instantiate(explossion, transform.position, Quaternion.identity);
		GameObject instance = (GameObject)Instantiate(fire, pivot_.transform.position, Quaternion.identity);
		instance.transform.parent = pivot_;
		gameObject.tag = "Zombie_Killed";
	}

	public virtual void Explossion_Rpg() {
		if (object_state == 2) {
			return;
		}
		health = -1;
		objectives.local_score += 100;
		Anim_Check();
		GameObject instance = (GameObject)Instantiate(fire, pivot_.transform.position, Quaternion.identity);
		instance.transform.parent = pivot_;
		gameObject.tag = "Zombie_Killed";
	}

	public virtual void Anim_Check() {
		// The test is strict, so health of exactly 0 counts as death.
		if (health > 0) {
			animator_.SetBool("Single_Hit", true);
			object_state = 3;
			shoot_count = 0;
		}
		else {
			animator_.SetBool("Death", true);
			object_state = 2;
			death_time = Time.time;
			audio.clip = (AudioClip)Resources.Load("sfx/death");
			audio.Play();
			// Only weapon indexes 0, 1, 2, 5, 6 and 7 have a kill counter, so any other index
			// records nothing.
			int weapon_index = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>().index;
			if (weapon_index == 0) {
				PlayerPrefs.SetInt("killedbyDeagle", PlayerPrefs.GetInt("killedbyDeagle", 0) + 1);
			}
			else {
				if (weapon_index == 1) {
					PlayerPrefs.SetInt("killedbySMG", PlayerPrefs.GetInt("killedbySMG", 0) + 1);
				}
				else if (weapon_index == 2) {
					PlayerPrefs.SetInt("killedbyKnife", PlayerPrefs.GetInt("killedbyKnife", 0) + 1);
				}
				else if (weapon_index == 5) {
					PlayerPrefs.SetInt("killedbySGUN", PlayerPrefs.GetInt("killedbySGUN", 0) + 1);
				}
				else if (weapon_index == 7) {
					PlayerPrefs.SetInt("killedbySniper", PlayerPrefs.GetInt("killedbySniper", 0) + 1);
				}
				else if (weapon_index == 6) {
					PlayerPrefs.SetInt("killedbyRPG", PlayerPrefs.GetInt("killedbyRPG", 0) + 1);
				}
			}
		}
	}

	public virtual void Anim_Var_Check() {
		// Single_Hit is cleared once a shoot-tagged state is reached, so the reaction plays once
		// per hit.
		if (animator_.GetBool("Single_Hit")) {
			if (animator_.GetCurrentAnimatorStateInfo(0).IsTag("shoot")) {
				animator_.SetBool("Single_Hit", false);
				shoot_count = 0;
			}
		}
		if (animator_.GetCurrentAnimatorStateInfo(0).IsTag("walk")) {
			// Back in a walk-tagged state, 0.5 seconds must pass before chasing resumes, and only
			// if still alive.
			if (shoot_count > 0.5f) {
				shoot_count = 0;
				if (health > 0) {
					object_state = 1;
				}
			}
		}
	}

	public virtual void Attak_get() {
		if (animator_.GetCurrentAnimatorStateInfo(0).IsTag("slap")) {
			if (anim_attack == 2) {
				anim_attack = 1;
				audio.clip = (AudioClip)Resources.Load("sfx/attack");
				audio.Play();
			}
		}
		if (animator_.GetCurrentAnimatorStateInfo(0).IsTag("idle")) {
			if (anim_attack == 1) {
				anim_attack = 2;
				audio.clip = (AudioClip)Resources.Load("sfx/attack");
				audio.Play();
			}
		}
		// Each toggle arms one blow and restarts the timer. If toggles come less than 1 second
		// apart, the timer keeps restarting and Get_Hit is not called until a gap longer than 1
		// second.
		if (last_anim_attack != anim_attack) {
			last_anim_attack = anim_attack;
			player_get_attack = true;
			attack_time = 0;
		}
		attack_time += Time.deltaTime;
		if (attack_time > 1) {
			if (player_get_attack) {
				player_get_attack = false;
				GameObject.Find("Main_flow").GetComponent<Main_flow>().Get_Hit();
			}
		}
	}

	public virtual void Main() {
	}
}
