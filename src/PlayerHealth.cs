/*
 * Handles damage, death and recovery for the player's health, breath and mana stats. Hits go
 * through Attacked, which applies armor and shield tools, then to GetAttacked and
 * AddjustCurrentHealth. Hard landings reach FallCheck from terrain collisions, and a looping
 * coroutine stages earthquakes that hurt the player when grounded. HealthChanged, subscribed in
 * Start, opens the death panel once per death. RespawnPlayer restores the stats and restarts the
 * ten-second grace period, during which hittable is false and damage is ignored.
 */
using UnityEngine;
using System.Collections;
using Blocksters.Terrain.collider;

public class PlayerHealth : MonoBehaviour
{
    public InvEquipment equipment;
    private float _armor;
    /// <summary>
    /// The base armor value is passed through the equipment's stat bonuses.
    /// </summary>
    public float armor { get { return equipment.ApplyStats(InvStat.Identifier.Armor, _armor); } }

    public CharStat health;
    public CharStat breath;
    public CharStat mana;

    public bool vibrateWhenHit;
    public float lavaDamage = 30;
    public float breathOverDamage = 40;

    public float inLiquidOffsetY = 0.5f;
    public int earthQuakeMinFreaquency;
    public int earthQuakeMaxFreaquency;

    public float fallDamageSpeed = 10;
    public float fallDamage = 1;
    public UILabel warning;
    public TerrainLoader worldLoader;

    public CameraEffect cameraEffect;

    public Transform Player;
    public GameObject bubblesEffect;
    public GameObject underLavaEffect;

    public float maxFall;

    public AudioClip[] damageSounds;
    public AudioClip[] dieSounds;
    public GameObject soundSource;
    public GameObject earthQuakeSoundSource;

    public GameObject[] shieldsTools;

    public CharacterMotor motor;

    public GameSettings settings;
    public GUIShaking guiShaking;
    public bool hittable = true;

    public DayTimeManager dayTime;

    private bool ifDie;

    private bool exploringMode { get { return TerrainLoader.Exploring; } }

    void Start()
    {
        // The player starts unhittable; outside exploring mode, Hittable enables damage after ten
        // seconds.
        hittable = false;
		
		if(!exploringMode)
        	StartCoroutine(Hittable());
		
        health.StatChanged += HealthChanged;
        StartCoroutine(EarthQuake());
    }
    public void Attacked(float adj, bool mob)
    {
        // Damage is negative, so armor shrinks it, but at least 5 is always dealt: -12 with armor
        // 4 gives -8, while -6 with armor 3 gives -3, which is raised to -5.
        adj += armor;

        if (adj >= -5)
        {
            adj = -5;
        }

        bool didntHit = false;
        // Any active shield tool receives the damage through a Protect message, and the player's
        // health is not touched.
        foreach (GameObject tool in shieldsTools)
        {
            if (tool.active)
            {
                tool.SendMessage("Protect", adj, SendMessageOptions.DontRequireReceiver);
                didntHit = true;
            }
        }
        if (!didntHit)
            GetAttacked(adj, false);
    }
	
	public void GetAttacked(float adj, bool mob)
	{
        AddjustCurrentHealth(adj);

        // The hurt sound needs hittable, but the vibration, the GetHit broadcast and the shake run
        // on every hit.
        if (settings.enableSound && hittable)
        {
            soundSource.audio.clip = damageSounds[Random.Range(0, damageSounds.Length)];
            soundSource.audio.Play();
        }
        if (vibrateWhenHit) 
		{
            Handheld.Vibrate();		
		}
		BroadcastMessage("GetHit", (adj * 0.001));

        // GUIShake runs for one second, and a hit during it does not restart it.
        if (!guiShaking.shake)
        {
            StartCoroutine(GUIShake());
        }
	}

    void OnTerrainColliderHit(TerrainColliderHit hit)
    {
        // Only landings faster than 28 units per second downward are checked.
        if (motor.movement.velocity.y < -28)
        {
            maxFall = motor.movement.velocity.y;
            FallCheck(maxFall);
        }
    }

    public void FallCheck(float fall)
    {
        // The thresholds add up. A fall of -34 passes the -33, -31 and -28 checks, so with
        // fallDamage 1 health changes by -34 × (5 + 2 + 1) = -272.
        if (fall < -36)
        {
            AddjustCurrentHealth(fall * fallDamage * 20);
        }
        if (fall < -35)
        {
            AddjustCurrentHealth(fall * fallDamage * 10);
        }
        if (fall < -33)
        {
            AddjustCurrentHealth(fall * fallDamage * 5);
        }
        if (fall < -31)
        {
            AddjustCurrentHealth(fall * fallDamage * 2);
        }
        if (fall < -28)
        {
            AddjustCurrentHealth(fall * fallDamage);
        }

        if (settings.enableSound && hittable)
        {
            soundSource.audio.clip = damageSounds[Random.Range(0, damageSounds.Length)];
            soundSource.audio.Play();
        }
        if (vibrateWhenHit)
        {
            Handheld.Vibrate();
        }

        if (!guiShaking.shake)
        {
            StartCoroutine(GUIShake());
        }
      
        if (settings.enableSound && hittable)
        {
            soundSource.audio.clip = damageSounds[Random.Range(0, damageSounds.Length)];
            soundSource.audio.Play();
        }        
    }

    public IEnumerator EarthQuake()
    {
        while (true)
        {
            // Integer Random.Range excludes its maximum, so the wait runs from
            // earthQuakeMinFreaquency up to one second less than earthQuakeMaxFreaquency.
            yield return new WaitForSeconds(Random.Range(earthQuakeMinFreaquency, earthQuakeMaxFreaquency));

            cameraEffect.DoEarthQuake(Random.Range(0.01f,0.1f), Random.Range(0.01f,0.1f), Random.Range(10,40));

            yield return new WaitForSeconds(2);

            // While the quake lasts, each 2 to 5 second step shows a warning and deals 1 to 9
            // damage if the player is grounded. The rumble plays only while m_EarthQuakeTime
            // exceeds 5.
            while (cameraEffect.isEarthQuakeActive)
            {
                Notify.Notification(Language.Get("EarthQuake_Warning_label", this), Color.red);
                yield return new WaitForSeconds(Random.Range(2, 6));

                if (motor.grounded)
                    GetAttacked(-Random.Range(1, 10), false);
                    
                // Sound Effects
                if(cameraEffect.isEarthQuakeActive && (cameraEffect.m_EarthQuakeTime > 5))
                { 
                   	if(!earthQuakeSoundSource.audio.isPlaying)
                   		earthQuakeSoundSource.audio.Play();
                }
                else
                {
                	if(earthQuakeSoundSource.audio.isPlaying)
                		earthQuakeSoundSource.audio.Stop();
                }
            }
        }
    }

    IEnumerator GUIShake()
    {
        guiShaking.enabled = true;
        guiShaking.shake = true;
        yield return new WaitForSeconds(1f);
        guiShaking.shake = false;
        guiShaking.enabled = false;
    }  

    public void HealthChanged(float value, float maxValue)
    {
        // ifDie makes this fire only once per death; RespawnPlayer clears it.
        if (value < 1 && !ifDie)
        {
            Debug.Log("current Health " + value);

            GameObject.FindWithTag("Settings").SendMessage("DiePanel");
            ifDie = true;
            hittable = false;
            if (settings.enableSound)
            {
                soundSource.audio.clip = dieSounds[Random.Range(0, dieSounds.Length)];
                soundSource.audio.Play();
            }
        }
    }

    void AddjustCurrentHealth(float adj)
    {
        // While the player is not hittable, damage and zero changes are dropped but healing still
        // applies; in exploring mode every change is dropped.
        if ((!hittable && adj <= 0) || TerrainLoader.Exploring)
            return;

        health.Value = health.Value + adj;
    }

    void RespawnPlayer()
    {
        Debug.Log("Respawning player");
        GameObject fadeObject = GameObject.FindWithTag("Fade");
        FadeDie fades = fadeObject.GetComponent<FadeDie>();
        fades.FadeBack(2);
        ifDie = false;
        // Respawn and LostExp are sent to this GameObject's components. Then breath and health are
        // refilled and a new grace period starts.
        SendMessage("Respawn");
        SendMessage("LostExp");
        breath.Value = breath.MaxValue;

        Debug.Log("Adjusting Health");
        health.Value = health.MaxValue;

        GameObject.FindWithTag("Settings").SendMessage("GameMode"); 
        StartCoroutine(Hittable());
    }

    IEnumerator Hittable()
    {
        yield return new WaitForSeconds(10f);
        hittable = true;
    }

    public void HealthLevelUp(int adj)
    {
        // Raises the base maximum, then refills health to MaxValue.
        health.BaseMaxValue += adj;
        health.Value = health.MaxValue;
    }

    public void Sleep()
    {
        StartCoroutine(HaveSleep());
    }

    IEnumerator HaveSleep()
    {
        // Under the fade to black, the stats are refilled two seconds in, after dayTime.Sleep
        // advances the day time.
        Fade.DoFade(Color.black, 2, 2, 2);
        yield return new WaitForSeconds(2);
        dayTime.Sleep(0.33f);
        health.Value = health.MaxValue;
        breath.Value = breath.MaxValue;
        mana.Value = mana.MaxValue;
        
    }
}
