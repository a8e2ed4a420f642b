/*
 * Loads and saves the player's settings and world state. Control options go to PlayerPrefs and
 * experience to CharPrefs, while terrain, skills, time, inventories and spawn position go to their
 * own stores. Loading waits for the end of the first frame. A coroutine periodically broadcasts
 * SaveCharacterData down this object's hierarchy and then saves CharPrefs.
 */
using UnityEngine;
using System.Collections;
using System;

public class PlayerStateSave : MonoBehaviour
{
	public SkillsModifier skills;
	public Arrow arrow;
    public GameObject[] inventories;
    public bool autoSave = true;
    public float saveEvery = 300;
    public Transform player;
    public Vector3 defPosition;
    public TouchLook[] touchLook;
    public TerrainLoader terrain;
    public BlockLoot loot;
    public Bow bow;
    public StatsCollector stats;

    public DayTimeManager time;
    public GameSettings settings;
    public TerrainAwareSpawner playerSpawner;
    private Vector3 pos;

    void Start()
    {
		StartCoroutine(Load());
		StartCoroutine(AutoSave());
    }

    IEnumerator Load()
    {
        // Loading is deferred to the end of the first frame rather than run inside Start.
        yield return new WaitForEndOfFrame();
        LoadCharacterData();
    }

    IEnumerator AutoSave()
    {
        while (true)
        {
            // The interval is read from PlayerPrefs each cycle, with saveEvery as the default.
            yield return new WaitForSeconds(PlayerPrefs.GetFloat("Save Every", saveEvery));
            if (autoSave)
            {
                Debug.Log("Saving character data");
                // The broadcast also reaches SaveCharacterData on this component, so each cycle
                // runs the full save before CharPrefs is saved.
                BroadcastMessage("SaveCharacterData");
                CharPrefs.Current().Save();
            }
        }
    }

    public void SaveCharacterData()
    {
        GameObject player = GameObject.FindWithTag("Player");
        Experience exp = player.GetComponent<Experience>();
        TouchControl control = player.GetComponent<TouchControl>();

        // Player experience is stored in CharPrefs, while the control options below go to
        // PlayerPrefs.
        CharPrefs.Current().SetInt("Current Level", exp.curLvl);
        CharPrefs.Current().SetInt("Current Experience", exp.curExp);
        CharPrefs.Current().SetInt("Max Experience", exp.maxExp);
        CharPrefs.Current().SetInt("Skill Points", exp.skillPoints);

        // Booleans are stored as 1 or 0. Only the first TouchLook is read here, and loading sets
        // every TouchLook to that value.
        PlayerPrefs.SetInt("Drag To Look", touchLook[0].enabled ? 1 : 0);
        PlayerPrefs.SetInt("Tilt Rotation", control.tiltRotation ? 1 : 0);
        PlayerPrefs.SetInt("Joy Rotation", control.joyRotation ? 1 : 0);
        PlayerPrefs.SetFloat("Tilt Calibrate X", control.tilt.calibrate.x);
        PlayerPrefs.SetFloat("Tilt Calibrate Y", control.tilt.calibrate.y);
        PlayerPrefs.SetFloat("Tilt Calibrate Z", control.tilt.calibrate.z);
        PlayerPrefs.SetInt("Joy Move", control.joyMove ? 1 : 0);

        foreach (GameObject inventory in inventories)
        {
            inventory.BroadcastMessage("Save", SendMessageOptions.DontRequireReceiver);
        }
        terrain.Save();
		skills.SaveModifiers();
        SaveTime();
        playerSpawner.SaveLastPos();
        Notify.Notification(Language.Get("Saving_label", this), Color.green);



        CharPrefs.Current().Save();
        Debug.Log("Saved Succesfull");
    }

    public void LoadCharacterData()
    {
        LoadTime();
		skills.LoadModifiers();
        GameObject player = GameObject.FindWithTag("Player");
        TouchControl control = player.GetComponent<TouchControl>();
        // Missing keys default to drag-to-look and joystick movement on, tilt and joystick
        // rotation off, and calibration zero.
        bool dragToLook = PlayerPrefs.GetInt("Drag To Look", 1) == 1;
        foreach (TouchLook look in touchLook)
        {
            look.enabled = dragToLook;
        }

        control.tiltRotation = PlayerPrefs.GetInt("Tilt Rotation", 0) == 1;
        control.joyRotation = PlayerPrefs.GetInt("Joy Rotation", 0) == 1;
        control.tilt.calibrate.x = PlayerPrefs.GetFloat("Tilt Calibrate X", 0);
        control.tilt.calibrate.y = PlayerPrefs.GetFloat("Tilt Calibrate Y", 0);
        control.tilt.calibrate.z = PlayerPrefs.GetFloat("Tilt Calibrate Z", 0);

        bool joyMove = PlayerPrefs.GetInt("Joy Move", 1) == 1;
		// JoyMove and CrossMove select the movement scheme through GameSettings rather than by
		// setting control.joyMove directly.
		if (joyMove)
		{
			settings.JoyMove();
		}
		else
		{
			settings.CrossMove();
		}
		

        

        Notify.Notification(Language.Get("Loading_label", this), Color.green);
        Debug.Log("Load Succesfull");
    }

    public void DeleteCharacterData()
    {
        // Clears every PlayerPrefs key, not only the ones written here; CharPrefs data is not
        // cleared by this call.
        PlayerPrefs.DeleteAll();
        Debug.Log("Deleted Succesfull");
    }

    public void LoadTime()
    {
        var persistence = terrain.world.persistence;
        // Any failure reading time.dat leaves dayStart at its current value.
        try
        {
            time.dayStart = persistence.LoadFloat("time.dat");
        }
        catch (Exception)
        {

        }
    }

    public void SaveTime()
    {
        var persistence = terrain.world.persistence;
        // The current time is written, and LoadTime reads it back into dayStart.
        persistence.Save("time.dat", time.time);
    }
}
