/*
 * Dual-sword melee attack. While Fire1 or the controller button is held and the cooldown is zero,
 * Update casts a short masked ray. A tagged creature that terrain does not hide is then struck
 * twice by the Attacking coroutine, once per hand. Each attack consumes an item through the
 * inventory collector and restarts the cooldown. Enabling and disabling the component shows and
 * notifies both hand tools.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Double swords.
/// </summary>
public class DoubleSwords : MonoBehaviour {
	Transform target;
	public InventoryCollector InventoryCollector;
	public float damage;
	public int attackDistance;
	public float attackTimer;
	public float coolDown;
	GameObject barObject;
	public GameObject attackEffect;
	public float effectOffset;
	public GameObject handToolLeft;
	public GameObject handToolRight;
	public AudioClip[] attackSounds;
	public GameObject soundSource;
	public MouseLook mouse;
	public GameSettings settings;
	Ray ray;
	public TerrainLoader terrainLoader;
	public Cooldown indicator;
	public string iconName;
	private SkillsModifier skills;

	// Check if finger is not on Gui
	public bool IsTouchForGui (int fingerId) {
		UICamera.MouseOrTouch touch = UICamera.TryGetTouch(fingerId);
		if(touch == null) {
			return true; // if touch is not initialized then probably it's current GUI touch
		} 
		
		// touch.current - touched collider object; touch.pressed - touched UI widget object
		if(touch.pressed != UICamera.fallThrough) { // if UI widget is touched then touch.current is UICamera.fallThrough
			return true;
		}
		return false;
	}

	void Start () {
		skills = transform.root.GetComponent<SkillsModifier> ();
	}
	
	void OnEnable()
	{
		handToolLeft.SetActiveRecursively (true);
		handToolLeft.SendMessage ("Enable", SendMessageOptions.DontRequireReceiver);

		handToolRight.SetActiveRecursively (true);
		handToolRight.SendMessage ("Enable", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnDisable()
	{
		if (handToolLeft != null) {
			handToolLeft.SendMessage("Disable", SendMessageOptions.DontRequireReceiver);
		}
		if (handToolRight != null) {
			handToolRight.SendMessage("Disable", SendMessageOptions.DontRequireReceiver);
		}
	}

	protected void ConsumeItem() {
		InventoryCollector.Consume();
	}
	#region Weapons
	// Hand to Hand
	void Update () {
		if (attackTimer > 0) {
			attackTimer -= Time.deltaTime;
		}
		
		if (attackTimer < 0) {
			attackTimer = 0;
		}
		
		// The UI check runs only with exactly one touch; with none or several, input goes straight
		// to the attack test.
		if (Input.touchCount == 1) {
				Touch touch = Input.GetTouch(0);
				if (IsTouchForGui(touch.fingerId)) { // if closest hitted UI is not fallThough object then do nothing
						return;	
				}
		}
		
		// Neither Fire1 nor the controller button attacks while quick access is open.
		if ((Input.GetButton("Fire1") || MogaInput.GetKey(KeyCode.JoystickButton2)) && !Inventory.QuickAccessActive()) {
			if (attackTimer == 0) {
				// The cursor ray is used only when mouse look is off and neither a controller nor
				// split touch controls are active. Otherwise the ray follows the camera's forward
				// axis.
				if (!mouse.enabled && !MOGACheck.MOGA_Detected && !GameSettings.SplitTouchControls) {
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				}
				else {
					ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
				}
				RaycastHit hit;
				int layerMask = -68157441;
				if (Physics.Raycast(ray, out hit, attackDistance, layerMask)) {
					GameObject hitObject = hit.collider.gameObject;
					
					bool blocked = terrainLoader.RayCastForSolid(ray.origin, hit.point);
					if (!blocked) {
						if (hitObject.CompareTag("Enemy") || hitObject.CompareTag("NPC") || hitObject.CompareTag("Animal") || hitObject.CompareTag("Pet")) {
							target = hit.collider.transform;
							
							// Consumption and the cooldown happen before the strikes, so a held
							// button cannot start another double strike until coolDown has
							// elapsed.
							ConsumeItem();
							attackTimer = coolDown;
							
							
							StartCoroutine(Attacking());
							if (indicator != null) {
								indicator.AutoIndicator (coolDown, iconName);
							}
						}
					}
				}
			}
		}
	}
	
	IEnumerator Attacking()
		    {
		// Dual left, right attacks // 1
		Health eh = target.GetComponent<Health>();
		// Each strike deals damage plus the sword skill: damage 10 and swordDamage 5 give -15
		// twice, 30 in all. The first strike goes through Attacked, the second through
		// AddjustCurrentHealth.
		eh.Attacked(-(damage + skills.swordDamage), true);
		handToolRight.BroadcastMessage ("AttackAnim", SendMessageOptions.DontRequireReceiver);
		Instantiate(attackEffect, new Vector3(target.position.x, target.position.y + effectOffset, target.position.z), target.rotation);
		if(settings.enableSound)
		{
			soundSource.audio.clip = attackSounds[Random.Range(0,attackSounds.Length)];
			soundSource.audio.Play();
		}
		
		// wait few moment to strike (Animation has delay) // 2
		yield return new WaitForSeconds(Random.Range(0.2f, 0.4f));
		eh.AddjustCurrentHealth(-(damage + skills.swordDamage));
		handToolLeft.BroadcastMessage ("AttackAnim", SendMessageOptions.DontRequireReceiver);
		// The second effect uses the target's position after the random delay.
		Instantiate(attackEffect, new Vector3(target.position.x, target.position.y + effectOffset, target.position.z), target.rotation);
		if(settings.enableSound)
		{
			soundSource.audio.clip = attackSounds[Random.Range(0,attackSounds.Length)];
			soundSource.audio.Play();
		}
	}
	#endregion
}
