using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (Rigidbody))]
public class Projectile: MonoBehaviour
{
	public GameObject explosion;

	public float destroyDelay;
	public float timeOut = 3.0f;
	public GameObject[] objectsToDestroy;
	private bool collision_detect;
	public ContactPoint contact;
	private Quaternion rotation;


	public virtual void Start ()
	{
		// wait for t seconds

		if (destroyDelay > 0)
		{
			// A positive destroyDelay replaces timeOut as the fuse.
			Invoke("Kill", destroyDelay);
		}
		else
		{
			Invoke("Kill", timeOut);
		}
		collision_detect = false;
	}

	public virtual void FixedUpdate ()
	{
		// Rotate projectile in direction of flight
		transform.rotation = Quaternion.LookRotation(rigidbody.velocity);
		// clean scene from stucked blood projectile bugs
		if (transform.position.z > 90)
		Destroy(gameObject);
	}


	public virtual void OnCollisionEnter(Collision collision)
	{
		// As with a trigger, only the first collision deals damage or sets off the explosion.
		if( collision_detect == true ) { return; }
		collision_detect = true;
		contact = collision.contacts[0];
		// generate rotation
		rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		
		//Zombus Damageus nearby
		GameObject[] zombuses = GameObject.FindGameObjectsWithTag("zombie");
		foreach (GameObject zombus in zombuses)
		{
			// Every tagged zombie within 10 units is hit, and each needs a zombie_ai_l3 component.
			if (Vector3.Distance(zombus.transform.position, transform.position) < 10)
			{zombus.GetComponent<zombie_ai_l3>().Explossion_Rpg();}
		}
	
		// With a positive destroyDelay a hit only deals damage; the timer started in Start sets
		// off the explosion.
		if (destroyDelay <= 0)
		{
			Kill();
		}
	}
	
	// бабах
	public virtual void OnTriggerEnter (Collider other)
	{
		// Only the first trigger deals damage; the collider is switched off below so later
		// overlaps stop.
		if( collision_detect == true ) { return; }	
		collision_detect = true;
		
		//Zombus Damageus nearby
		GameObject[] zombuses = GameObject.FindGameObjectsWithTag("zombie");
		foreach (GameObject zombus in zombuses)
		{
			if (Vector3.Distance(zombus.transform.position, transform.position) < 10)
		{zombus.GetComponent<zombie_ai_l3>().Explossion_Rpg();}
		}
		transform.collider.enabled = false;
		
		if (destroyDelay <= 0)
		{
			Kill();
		}
	}
	
	// подрыв имбы
	public virtual void Kill ()
	{
		// instantiate explosion	
		Instantiate(explosion, transform.position, rotation);

		ParticleEmitter emitter = (ParticleEmitter) GetComponentInChildren(typeof(ParticleEmitter));
		if (emitter)
		{
			emitter.emit = false;
		
			//Destroy blood projectile	
			Destroy(emitter.gameObject);
		}

		// detach smoke and destroy projectile
		transform.DetachChildren();
		// Destroy takes effect at the end of the frame, so the linked objects below are still
		// removed.
		Destroy (gameObject);

		// destroy additional objects
		if (objectsToDestroy.Length > 0)
		{
			for (int i=0; i<objectsToDestroy.Length; i++)
				Destroy( objectsToDestroy[i] );
		}
	}
}
