/*
 * Resolves a shot with a single raycast when the bullet spawns, then turns the bullet object
 * itself into an impact decal. Start casts a ray forward up to Range. On a miss the object is
 * destroyed. On a hit it damages a tagged creature that no solid terrain hides, sticks to the
 * surface, pushes a non-kinematic rigidbody and spawns impact effects and a sound.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Bullet : MonoBehaviour {
	public float damage;
	
    public float Range = 100;
    public float Force = 100;
    public GameObject m_ImpactPrefab;
    public GameObject m_DustPrefab;

    public GameObject m_SparkPrefab;
    public float m_SparkFactor = 0.5f;

    public GameObject m_DebrisPrefab;

    public List<AudioClip> m_ImpactSounds = new List<AudioClip>();
    public Vector2 SoundImpactPitch = new Vector2(1, 1.5f);

    private TerrainLoader terrainLoader;
    private Transform target;
    private GameSettings settings;
    private SkillsModifier skills;

    void Start()
	{
		Physics.IgnoreLayerCollision(26, 27);
		Physics.IgnoreLayerCollision(27, 27);
		if (GameObject.Find ("InventoryScript") != null) {
			settings = GameObject.Find ("InventoryScript").GetComponent<GameSettings> ();
		}
		// fire the bullet
		Ray ray = new Ray(transform.position, transform.forward);
		terrainLoader = GameObject.FindWithTag("Terrain").GetComponent<TerrainLoader>();
		skills = GameObject.FindGameObjectWithTag ("Tools").GetComponent<SkillsModifier> ();
		
		RaycastHit rh;
        // No layer mask is passed, and only this one cast is made, so the bullet never travels.
        if (Physics.Raycast(ray, out rh, Range))
        {
            // when collided with a target taking the damage
			GameObject hitObject = rh.collider.gameObject;
			
			// Solid terrain between the muzzle and the hit point cancels the damage, but the
			// decal, force and effects below still happen.
			bool blocked = terrainLoader.RayCastForSolid(ray.origin, rh.point);
			if (!blocked) {
				if (hitObject.CompareTag("Enemy") || hitObject.CompareTag("NPC") || hitObject.CompareTag("Animal") || hitObject.CompareTag("Pet")) {
					target = rh.collider.transform;
					Health h = target.GetComponent<Health>();
					// Damage is passed negative and includes the gun skill: damage 20 with
					// gunPower 5 passes -25.
					h.Attacked (-(damage + skills.gunPower), true);
				}
			}
            
            // Store the original size of the object
            Vector3 origSize = this.transform.localScale;

            // reparent and place the bullet decal
            this.transform.parent = rh.transform;
            // Converts the world hit point into the new parent's space so the decal lands exactly
            // on the impact.
            this.transform.localPosition = rh.transform.InverseTransformPoint(rh.point);
            this.transform.rotation = Quaternion.LookRotation(rh.normal);
            if (rh.transform.lossyScale == Vector3.one) // if our parent object is unscaled, rotate randomly about local z
            {
                this.transform.Rotate(Vector3.forward, Random.Range(0, 360), Space.Self);
            }
            else // our parent object seems to be scaled.  unparent, change our scale, and reparent
            {
                // Setting parent keeps the world transform. Detaching, restoring origSize and
                // reattaching therefore gives the decal a world scale equal to its original local
                // scale on a scaled parent.
                this.transform.parent = null;
                this.transform.localScale = origSize; // reset our scale to our original local scale
                this.transform.parent = rh.transform;
            }

            Rigidbody rb = rh.collider.attachedRigidbody;
            if (rb != null && !rb.isKinematic)
            {
                // The push is the constant Force along the ray, whatever the distance.
                Vector3 dir = ray.direction * Force;
                rb.AddForceAtPosition(dir, rh.point);
            }

			if (m_ImpactPrefab != null)
            {
                Instantiate(m_ImpactPrefab, this.transform.position, this.transform.rotation);
            }

            if (m_DustPrefab != null)
            {
                Instantiate(m_DustPrefab, this.transform.position, this.transform.rotation);
            }


            if (m_SparkPrefab != null)
            {
                // Sparks appear with probability m_SparkFactor, so 0.5 gives roughly every other
                // hit.
                if (Random.value < m_SparkFactor)
                {
                    Instantiate(m_SparkPrefab, this.transform.position, this.transform.rotation);
                }
            }

            if (m_DebrisPrefab != null)
            {
                Instantiate(m_DebrisPrefab, this.transform.position, this.transform.rotation);
            }

            // settings is only set when an InventoryScript object exists; without it the sound
            // plays, as enableSound's default does.
            if (m_ImpactSounds.Count > 0 && (settings == null || settings.enableSound))
            {
                audio.playOnAwake = false;
                audio.minDistance = 3.0f;
                audio.maxDistance = 50.0f;
                audio.dopplerLevel = 0;
                audio.pitch = Random.Range(SoundImpactPitch.x, SoundImpactPitch.y);
                audio.PlayOneShot(m_ImpactSounds[Random.Range(0, m_ImpactSounds.Count)]);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
