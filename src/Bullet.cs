using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves itself by hand and raycasts the whole segment covered each frame, so a fast bullet cannot
/// pass through thin colliders between frames.
/// </summary>
[AddComponentMenu("FPS system/Weapon System/Bullet Controller")]
[Serializable]
public class Bullet : MonoBehaviour
{
    //bullet speed in m/s
    public int speed = 500;
    //seconds to live without impact
    public float life = 3;
    public int damage = 20;
    public int impactForce= 10;//number multiplied by bullet's speed vector. It adds force to something you hit when bullet impact
    public bool impactHoles = true;
    public bool doDamage;
    public List <GameObject> impactObjects;
	
	public GameObject blood_splater;
    //Bullett vector
    private Vector3 velocity;
    //Bullet's new position
    private Vector3 newPos;
    //Bullet's old position
    private Vector3 oldPos;

    private bool hasHit = false;
    // Use this for initialization
    public void Start()
    {
		
        newPos = transform.position;
        oldPos = newPos;
        // Fixed at spawn. At 500 m/s and 60 fps a bullet covers about 8.3 m per frame.
        velocity = speed * transform.forward;
        //Destroy in some seconds
        Destroy(gameObject, life);
    }
    // Update is called once per frame
    public void Update()
    {
        
		// After a hit the bullet stays put for the one second before it is destroyed.
		if (hasHit) return ;

        //get new position
        newPos += velocity * Time.deltaTime; 
        //check if something was hit
        Vector3 tempVect = newPos - oldPos;
		float tempDist = tempVect.magnitude;
		// Zero when deltaTime is zero, and then no raycast is made.
		if (tempDist <= 0)
        {
        }
        else
        {   
			RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(oldPos, tempVect, out hit, tempDist))
            {
                newPos = hit.point;

                hasHit = true;

                // Turns spawned effects so their up axis follows the surface normal.
                Quaternion rot = Quaternion.FromToRotation(Vector3.up, hit.normal);
                if (hit.rigidbody)
                {
                    // Uses the unit forward direction, so bullet speed does not scale the push.
                    hit.rigidbody.AddForce(transform.forward * impactForce, ForceMode.Impulse);
                    if (hit.rigidbody.tag == "bottle")
                    {
                        PlayerPrefs.SetInt("Total_bottles_shoot", PlayerPrefs.GetInt("Total_bottles_shoot", 0) + 1);
                        // impactObjects needs at least two entries, because entry 1 is the effect
                        // for bottles and lights.
                        Instantiate(impactObjects[1], hit.point, rot);
                    }
                }
                if (hit.transform.tag == "light")
                {
                    ((lights)hit.transform.GetComponent(typeof(lights))).Explode();
                    Instantiate(impactObjects[1], hit.point, rot);
                };
                if (hit.transform.tag == "fat_Z_leg" || hit.transform.tag == "fat_Z_arm" || hit.transform.tag == "fat_Z_body" || hit.transform.tag == "fat_Z_head")
                {
					
                    Transform tr = hit.transform.parent;
                    Instantiate(blood_splater, hit.point, rot);
                    // Climbs to the root, where zombie_ai_l3 must sit. The body-part tag tells it
                    // where the zombie was struck.
                    for (; tr.transform.parent != null; tr = tr.transform.parent) ;
                    ((zombie_ai_l3)tr.transform.GetComponent(typeof(zombie_ai_l3))).Hit_Bullet(hit.transform.tag);
                }
                //destroy bullet and add an impact hole
                if (impactHoles)
                {
                    //decide which impact hole gameobject should be instantiated (based on tag)
                    for (var i = 0; i < impactObjects.Count; ++i)
                    {
                        if (hit.transform.tag == impactObjects[i].name)
                        {
                            Instantiate(impactObjects[i], hit.point, rot);
                        }
                    }
                }
                //do damage if hit object has it
                if (hit.transform.tag != "Player" && doDamage)
                    hit.transform.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                //destroy bullet object
                Destroy(gameObject, 1);
            }
        }
        //update previous position
        oldPos = newPos;
        //accually move bullet
        transform.position = newPos;
    }
}
