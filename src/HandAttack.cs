/*
 * Single-hand melee attack driven from Update. While Fire1 or the controller button is held, quick
 * access is closed and the cooldown is zero, a masked ray up to attackDistance picks the aimed
 * object. An unhidden enemy, animal or angry NPC takes damage at once. A hit spawns the effect,
 * consumes an item, restarts the cooldown, animates the hand tool and plays a sound.
 */
using UnityEngine;

/// <summary>
/// Hand attack.
/// </summary>
public class HandAttack : MonoBehaviour
{
    Transform target;
    public InventoryCollector InventoryCollector;


    public float damage;

    public int attackDistance;

    public float attackTimer;
    public float coolDown;

    GameObject barObject;

    public GameObject attackEffect;
    public float effectOffset;

    public GameObject handTool;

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
    public bool IsTouchForGui(int fingerId)
    {
        UICamera.MouseOrTouch touch = UICamera.TryGetTouch(fingerId);
        if (touch == null)
        {
            return true; // if touch is not initialized then probably it's current GUI touch
        }

        // touch.current - touched collider object; touch.pressed - touched UI widget object
        if (touch.pressed != UICamera.fallThrough)
        { // if UI widget is touched then touch.current is UICamera.fallThrough
            return true;
        }
        return false;
    }

    void Start()
    {
        skills = transform.root.GetComponent<SkillsModifier>();
    }

    void OnEnable()
    {
        handTool.SetActiveRecursively(true);
        handTool.SendMessage("Enable", SendMessageOptions.DontRequireReceiver);
    }

    void OnDisable()
    {
        if (handTool != null)
        {
            handTool.SendMessage("Disable", SendMessageOptions.DontRequireReceiver);
        }
    }

    protected void ConsumeItem()
    {
        InventoryCollector.Consume();
    }

    #region Weapons
    // Hand to Hand
    void Update()
    {
        if (attackTimer > 0)
        {
            attackTimer -= Time.deltaTime;
        }

        // Clamping at zero lets the equality test below succeed once the countdown overshoots.
        if (attackTimer < 0)
        {
            attackTimer = 0;
        }

        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (IsTouchForGui(touch.fingerId))
            { // if closest hitted UI is not fallThough object then do nothing
                return;
            }
        }

        // Neither Fire1 nor the controller button attacks while quick access is open.
        if ((Input.GetButton("Fire1") || MogaInput.GetKey(KeyCode.JoystickButton2)) && !Inventory.QuickAccessActive())
        {
            if (attackTimer == 0)
            {
                // The cursor ray is used only without mouse look, controller or split touch
                // controls. Otherwise the ray follows the camera's forward axis.
                if (!mouse.enabled && !MOGACheck.MOGA_Detected && !GameSettings.SplitTouchControls)
                {
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                }
                else
                {
                    ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
                }
                RaycastHit hit;
                int layerMask = -68157441;
                if (Physics.Raycast(ray, out hit, attackDistance, layerMask))
                {
                    GameObject hitObject = hit.collider.gameObject;

                    bool blocked = terrainLoader.RayCastForSolid(ray.origin, hit.point);
                    // Health is read before the terrain check, because a calm NPC ends the frame
                    // here with no cooldown or consumption.
                    Health h = hitObject.GetComponent<Health>();
                    if (hitObject.CompareTag("NPC"))
                    {
                        if (!h.angry)
                        {
                            return;
                        }
                    }
                    if (!blocked)
                    {
                        // Pet is not in this list, so unlike the other weapons this attack never
                        // hits pets.
                        if (hitObject.CompareTag("Enemy") || hitObject.CompareTag("NPC") || hitObject.CompareTag("Animal"))
                        {

                            Instantiate(attackEffect, new Vector3(hitObject.transform.position.x, hitObject.transform.position.y + effectOffset, hitObject.transform.position.z), hitObject.transform.rotation);

                            // Damage adds the sword skill: base 8 with swordDamage 2 passes -10.
                            h.Attacked(-(damage + skills.swordDamage), true);

                            ConsumeItem();
                            attackTimer = coolDown;




                            handTool.BroadcastMessage("AttackAnim", SendMessageOptions.DontRequireReceiver);


                            if (settings.enableSound)
                            {
                                soundSource.audio.clip = attackSounds[Random.Range(0, attackSounds.Length)];
                                soundSource.audio.Play();
                            }

                            if (indicator != null)
                            {
                                indicator.AutoIndicator(coolDown, iconName);
                            }
                        }
                    }
                }

            }

        }

    }

    /// <summary>
    /// A negative adj lowers the base damage; the skill bonus is still added on each hit.
    /// </summary>
    public void AddjustDamage(float adj)
    {
        damage += adj;
    }
    #endregion
}
