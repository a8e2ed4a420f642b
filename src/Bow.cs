/*
 * Fires arrows of the type held in the inventory's left-hand slot, and keeps the arrow count label
 * and the arrow drawn on the bow up to date. On enable, Initialize finds the inventory and child
 * components and starts CountUpdate, which refreshes the left-hand item once a second. A
 * controller press in Update starts Shoot, which plays the draw, waits a second, spawns the
 * matching prefab and removes one arrow. attackTimer and reloaded together block shooting until
 * the cooldown has run out.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Bow.
/// </summary>
public class Bow : MonoBehaviour {
	public GameObject regularArrow;
	public GameObject fireArrow;
	public GameObject magicArrow;
	public GameObject poisonedArrow;
	public GameObject explosiveArrow;
	public float force;
	float attackTimer;
	public float coolDown;
	public GameObject bowButton;
	public GameObject arrowCountObj;
	public UILabel label;
	public AudioClip[] sound;
	public GameObject soundSource;
	public GameSettings settings;
	public Cooldown indicator;
	public string iconName;

	private GameObject arrow;
	private InvGameItem gameItem;
	private InvEquipment slot;

	public string animationName;
	AssignArrow arrowBow;
	private SkillsModifier skills;

	/// <summary>
	/// Counts inventory items named like the left-hand item, but only for the five arrow names. Any
	/// other item, or an empty hand, gives 0, and that blocks Shoot.
	/// </summary>
	private int arrowCount {
		get {
			if (gameItem != null) {
				if (gameItem.name == "Arrow" || gameItem.name == "Fire Arrow"
					|| gameItem.name == "Magic Arrow" || gameItem.name == "Poisoned Arrow"
					|| gameItem.name == "Explosive Arrow") {
					return inventory.Count (gameItem.name);
				}
			}
			return 0;
		}
	}

	void Start()
	{
		GameObject inventory = GameObject.FindGameObjectWithTag ("Inventory");
		this.inventory = inventory.GetComponent<InventoryCollector> ();
		slot = inventory.GetComponent<InvEquipment> ();
		gameItem = slot.GetItem (InvBaseItem.Slot.LeftHand);
		skills = GameObject.FindWithTag ("Tools").GetComponent<SkillsModifier> ();
	}

	private InventoryCollector inventory;
	private Animation animation;
	
	/// <summary>
	/// Cleared when a shot starts, and set again in Update only once the countdown drops below
	/// zero. A second press during the one-second draw, while attackTimer is still 0, therefore
	/// cannot start another shot.
	/// </summary>
	bool reloaded = true;


	void Update () {
		if (Input.multiTouchEnabled && MogaInput.GetKeyDown (KeyCode.JoystickButton2) && !Inventory.QuickAccessActive ()) {
			StartCoroutine (Shoot ());
		}
		
		if (attackTimer > 0) {
			attackTimer -= Time.deltaTime;
		}
		
		if (attackTimer < 0) {
			attackTimer = 0;
			reloaded = true;
		}
	}
	
	IEnumerator Shoot()
	{
		if (attackTimer == 0 && arrowCount > 0 && gameItem != null && reloaded) {
			reloaded = false;
			string arrowName = gameItem.name;
			if (gameItem.name == "Arrow") {
				arrow = regularArrow;
			} else if (gameItem.name == "Fire Arrow") {
				arrow = fireArrow;
			} else if (gameItem.name == "Magic Arrow") {
				arrow = magicArrow;
			} else if (gameItem.name == "Poisoned Arrow") {
				arrow = poisonedArrow;
			} else if (gameItem.name == "Explosive Arrow") {
				arrow = explosiveArrow;
			}
			animation.CrossFade (animationName);
			yield return new WaitForSeconds (1.0f);
			arrowBow.SetArrow ("Disable");
			GameObject go = Instantiate (arrow, this.transform.position, this.transform.rotation) as GameObject;
			ItemMotor motor = go.GetComponent<ItemMotor>();
			// Speed is the base force plus the skill bonus, times 10. With force 3 and bowForce 2,
			// the arrow gets a velocity of length 50 along the camera's view direction.
			motor.velocity = Camera.main.transform.forward * (force + skills.bowForce) * 10;
			// The cooldown starts only after the spawn, so shots are spaced by the one-second draw
			// plus coolDown.
			attackTimer = coolDown;
			// One arrow of the type drawn is removed only after the arrow has been spawned, even if
			// the left hand changed during the draw.
			inventory.Collect (arrowName, 0, -1);
			if(settings.enableSound)
			{
				soundSource.audio.clip = sound[Random.Range(0,sound.Length)];
				soundSource.audio.Play();
			}
			if (indicator != null) {
				indicator.AutoIndicator (coolDown, iconName);
			}
		}
	}

	void OnEnable()
	{
		// Fire a coroutine in order to avoid a NullPointerException on inventory bloc.
		StartCoroutine(Initialize()); 
	}
	
	/// <summary>
	/// CountUpdate reads slot, which Start assigns, and Start has run by the end of the first
	/// frame.
	/// </summary>
	IEnumerator Initialize() 
	{	
		yield return new WaitForEndOfFrame(); // Wait for the end of the current frame
		
		GameObject inv = GameObject.FindGameObjectWithTag("Inventory");
		inventory = inv.GetComponent<InventoryCollector>();
		
		arrowBow = gameObject.GetComponentInChildren<AssignArrow>();
		animation = gameObject.GetComponentInChildren<Animation>();
		
		StartCoroutine (CountUpdate ());
		arrowCountObj.SetActiveRecursively (true);
		if (bowButton != null) {
			bowButton.SetActiveRecursively(true);
		}
	}

	void OnDisable() {
		if (arrowCountObj != null) {
			arrowCountObj.SetActiveRecursively (false);
		}
		if (bowButton != null) {
			bowButton.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Adds adj (negative to remove) to the stock of the left-hand arrow type. Nothing changes when
	/// that hand holds no arrow.
	/// </summary>
	public void AdjustArrowCount(int adj) {
		if (gameItem != null) {
			if (gameItem.name == "Arrow" || gameItem.name == "Fire Arrow"
				|| gameItem.name == "Magic Arrow" || gameItem.name == "Poisoned Arrow"
				|| gameItem.name == "Explosive Arrow") {
				inventory.Collect (gameItem.name, 0, adj);
			}
		}
	}
	
	/// <summary>
	/// Polls once a second. Apart from Start, this is the only place gameItem is refreshed, so
	/// Shoot and arrowCount may see a left-hand item up to a second old. The drawn arrow shows only
	/// when the cooldown is over and arrows remain.
	/// </summary>
	IEnumerator CountUpdate ()
    { 
        while(true) {
			gameItem = slot.GetItem (InvBaseItem.Slot.LeftHand);
			if (arrowBow != null && gameItem != null)
            {
				if (attackTimer == 0 && arrowCount > 0) {
					arrowBow.SetArrow(gameItem.name);
				} else if (attackTimer > 0 || arrowCount == 0) {
                    arrowBow.SetArrow("Disable");
                }
			} else if (arrowBow != null) {
				arrowBow.SetArrow ("Disable");
			}
			
			if (gameItem != null && (gameItem.name == "Arrow" || gameItem.name == "Fire Arrow" 
				|| gameItem.name == "Magic Arrow" || gameItem.name == "Poisoned Arrow"
				|| gameItem.name == "Explosive Arrow")) {
				// The translated arrow name is followed by the count behind an inline color tag.
				label.text = Language.Get(gameItem.name) +  ": [00FF00]" + arrowCount;
			} else {
				label.text = Language.Get ("Assign_Arrows");
			}
			yield return new WaitForSeconds(1.0f);
		}	
	}
}
