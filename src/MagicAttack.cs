/*
 * Staff spell that must be charged. While Fire1 or the controller button is held on an unhidden
 * creature with enough mana, Update adds frame time to spellCastTimeNow. Once the charge reaches
 * spellCastTime, DoMagic deals damage, spends mana and an item, and starts the cooldown. Releasing
 * the button, touching the UI, aiming at a non-creature or having terrain in the way resets the
 * charge through DiscardSpell. The indicator shows the charge fraction every frame.
 */
using UnityEngine;

/// <Summary>
/// Staff
/// </Summary>
public class MagicAttack : MonoBehaviour
{
    Transform target;
    public InventoryCollector inventoryCollector;
    public CharStat mana;
    public GameObject staffObj;

    public float damage;

    public float needMana;

    public int attackDistance;

    float attackTimer;
    public float coolDown;

    public float spellCastTime;
    float spellCastTimeNow;

    GameObject barObject;

    public GameObject magicEffect;
    public float effectOffset;

    public Color spellCastBarEmptyColor = new Color(0.6f, 1.0f, 0.2f, 1.0f);

    public Color spellCastBarFullColor = new Color(0.6f, 1.0f, 0.2f, 1.0f);

    public AudioClip doMagicSound;

    public GameObject soundSource;

    public GameObject castSoundSource;

    /// <summary>
    /// Kept as a field because DoMagic reads the collider from the latest successful raycast.
    /// </summary>
    RaycastHit hit;

    public MouseLook mouse;

    public GameSettings settings;

    Ray ray;

    public Cooldown indicator;
    public string iconName;

    private TerrainLoader terrainLoader;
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
        spellCastTimeNow = 0;
        skills = transform.root.GetComponent<SkillsModifier>();
        terrainLoader = GameObject.FindGameObjectWithTag("Terrain").GetComponent<TerrainLoader>();
    }

    void Update()
    {
        if (attackTimer > 0)
        {
            attackTimer -= Time.deltaTime;
        }

        if (attackTimer < 0)
        {
            attackTimer = 0;
        }

        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (IsTouchForGui(touch.fingerId))
            { // if closest hitted UI is not fallThough object then do nothing
                // A UI touch cancels any charge in progress, not just this frame's attack.
                DiscardSpell();
                return;
            }
        }

        if ((Input.GetButton("Fire1") || MogaInput.GetKey(KeyCode.JoystickButton2)) && !Inventory.QuickAccessActive())
        {
            if (attackTimer == 0)
            {
                if (!mouse.enabled && !MOGACheck.MOGA_Detected && !GameSettings.SplitTouchControls)
                {
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                }
                else
                {
                    ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
                }

                // Unlike the melee weapons, no layer mask is passed. When the ray hits nothing,
                // the charge is neither advanced nor reset, so it survives briefly looking away.
                if (Physics.Raycast(ray, out hit, attackDistance))
                {
                    GameObject hitObject = hit.collider.gameObject;

                    bool blocked = terrainLoader.RayCastForSolid(ray.origin, hit.point);
                    if (!blocked)
                    {
                        if (hitObject.CompareTag("Enemy") || hitObject.CompareTag("NPC") || hitObject.CompareTag("Animal") || hitObject.CompareTag("Pet"))
                        {
                            if (mana.Value >= needMana)
                            {
                                // to make a thingy to look even when use triggers on each frame without interruption
                                if (settings.enableSound && !castSoundSource.audio.isPlaying)
                                {
                                    castSoundSource.audio.Play();
                                }

                                // Charge grows only on frames that pass every test above. With
                                // spellCastTime 1.5 at 60 frames per second, about 90 such frames
                                // cast the spell.
                                spellCastTimeNow += Time.deltaTime;
                                if (spellCastTimeNow >= spellCastTime)
                                {
                                    DoMagic();
                                }
                            }
                            else
                            {
                                // The warning repeats on every frame the button is held without
                                // enough mana, and the charge is kept.
                                Notify.Notification(Language.Get("Mana_Warning_label"), Color.red);
                            }
                        }
                        else
                        {
                            DiscardSpell();
                        }
                    }
                    else
                    {
                        DiscardSpell();
                    }


                }
            }
        }

        if (Input.GetButtonUp("Fire1") || MogaInput.GetKeyUp(KeyCode.JoystickButton2))
        {
            DiscardSpell();
        }

        // With spellCastTime 2 and 0.5 seconds charged, the indicator shows 0.25; Clamp01 caps an
        // overshoot at 1.
        float fillAmount = Mathf.Clamp01(spellCastTimeNow / spellCastTime);
        if (indicator != null)
        {
            indicator.UpdatableIndicator(fillAmount, iconName);
        }
    }

    // Consume Mana and wait for the next Spell.
    void DoMagic()
    {
        inventoryCollector.Consume();
        // Resetting here means the next spell needs a full spellCastTime again, counted only after
        // the cooldown.
        spellCastTimeNow = 0;
        target = hit.collider.transform;
        Instantiate(magicEffect, new Vector3(target.position.x, target.position.y + effectOffset, target.position.z), target.rotation);

        Health eh = target.GetComponent<Health>();
        eh.Attacked(-(damage + skills.magicDamage), true);


        // Mana is checked against needMana only while charging and is deducted once, at the cast.
        mana.Value -= needMana;
        attackTimer = coolDown;
        if (settings.enableSound)
        {
            soundSource.audio.clip = doMagicSound;
            // The cast sound is stopped before the release sound starts on the other source.
            castSoundSource.audio.Stop();
            soundSource.audio.Play();
        }

        staffObj.SendMessage("AddSpellForce", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Clears the charge and silences the cast sound, which only plays with sound enabled.
    /// </summary>
    void DiscardSpell()
    {
        spellCastTimeNow = 0;
        if (settings.enableSound)
        {
            castSoundSource.audio.Stop();
        }
    }
    public void AddjustDamage(float adj)
    {
        damage += adj;
    }

    public void OnEnable()
    {
        if (staffObj != null)
        {
            staffObj.SetActiveRecursively(true);
            staffObj.SendMessage("Enable", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnDisable()
    {
        if (staffObj != null)
        {
            staffObj.SendMessage("Disable", SendMessageOptions.DontRequireReceiver);
        }
    }
}
