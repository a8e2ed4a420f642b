/*
 * Arrow variant that explodes once, either on landing or on entering a creature's trigger. Blow
 * clears a ball of terrain blocks through the world's Modify, spawns the hit effect and sound, and
 * damages everything in range via Hit. It then removes the arrow after three seconds. The exploded
 * flag keeps the two triggers from causing a second explosion.
 */
using System.Collections;
using Syravia.MathLib;
using Syravia.Terrain.chunk;
using UnityEngine;
using System.Collections.Generic;

public class ExplosiveArrow : Arrow
{
    private TerrainLoader terrain;
    private IWorld world;
    private Transform tr;

    private bool exploded;

    public GameObject objectToDestroy;

    public float explosionRadius = 5.0f;
    public float explosionDamage = 100.0f;

    protected override void Update()
    {
        if (!motor.grounded && !touchedGround)
        {
            Quaternion rot = Quaternion.LookRotation(motor.velocity);
            gameObject.transform.localRotation = rot;
        }
        else if (!touchedGround)
        {
            // This branch runs only on the first grounded frame, because touchedGround is set at
            // its end.
            gameObject.GetComponent<BoxCollider>().enabled = false;

            if (!exploded)
            {
                StartCoroutine(Blow());
            }

            touchedGround = true;

        }
    }

    protected override void OnTriggerEnter(Collider collision)
    {
        GameObject hitObject = collision.transform.gameObject;

        if (hitObject.CompareTag("Enemy") || hitObject.CompareTag("NPC") || hitObject.CompareTag("Animal") || hitObject.CompareTag("Pet"))
        {
            if (!exploded)
            {
                StartCoroutine(Blow());
            }
        }
    }

    void OnEnable() {
        tr = gameObject.transform;
        terrain = GameObject.FindGameObjectWithTag("Terrain").GetComponent<TerrainLoader>();
        world = terrain.world;
    }

    IEnumerator Blow()
    {
        // Set before any work, so a trigger entry in the following frames cannot start a second
        // explosion.
        exploded = true;

        var x = Mathf.FloorToInt(tr.position.x);
        var y = Mathf.FloorToInt(tr.position.y);
        var z = Mathf.FloorToInt(tr.position.z);

        var ballDelta = new Dictionary<Vector3i, Block>(new Vector3iEqualityComparer());

        var radius = Mathf.FloorToInt(explosionRadius);
        // The +2 widens the ball slightly. With radius 5 the limit is 27, so offset (5,1,0) at 26
        // is cleared while (5,1,1) at 27 is not.
        var radius2 = (radius * radius) + 2;
        
        for (var bx = -radius; bx <= radius; bx++)
        {
            for (var by = -radius; by <= radius; by++)
            {
                for (var bz = -radius; bz <= radius; bz++)
                {
                    var v = new Vector3(bx, by, bz);
                    var sqrMag = v.sqrMagnitude;
                    if (sqrMag < radius2)
                    {
                        // Each offset is visited once, so Add never meets a duplicate key.
                        ballDelta.Add(new Vector3i(bx + x, by + y, bz + z), GetNoneBlock());
                    }
                }
            }
        }

        world.Modify(ballDelta);
        
        Instantiate(hitEffect, tr.position, tr.rotation);

        if (settings.enableSound)
        {
            gameObject.audio.Play();
        }

        Hit();
        
        Destroy(objectToDestroy);

        yield return new WaitForSeconds(3.0f);
		
		Destroy(gameObject);
	}
	
	void Hit ()
		    {
		// Apply explosion on surroundings
		Vector3 pos = transform.position;
		// The overlap uses the unfloored explosionRadius, unlike the block ball.
		Collider[] coll = Physics.OverlapSphere(pos, explosionRadius);
		foreach(Collider g in coll) {
		// Set close proximity variable.
		Vector3 ep = g.ClosestPointOnBounds(pos);
		float dist = Vector3.Distance(ep, pos);
		
			// Add stregth if closer to incoming explosion and apply force.
			float strenght = 1f - Mathf.Clamp01(dist / explosionRadius);
				    		    		strenght *= (explosionDamage + skills.bowDamage);
		
				    		    		Health h = g.GetComponent<Health> ();
				    		    		PlayerHealth ph = g.GetComponent<PlayerHealth> ();
				    		    		if (h != null) {
				    		    				h.Attacked (-strenght, true);
				    		    		}
				    		    		// An object with both Health and PlayerHealth is damaged
				    		    		// through each, and an object with several colliders is
				    		    		// damaged once per collider.
				    		    		if (ph != null) {
				    		    				ph.GetAttacked (-strenght, false);
				    		    		}
				    		    }
				    }

    protected Block GetNoneBlock() {
        try
        {
            return new Block(BlockTypes.None);
        }
        catch (System.Exception) {
            return new Block(BlockTypes.None);
        }
    }
}
