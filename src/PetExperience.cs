/*
 * Tracks a pet's level and experience, and saves them with its attack and max health in CharPrefs
 * under keys prefixed by the GameObject's name. Start restores the saved values and then calls
 * AddjustCurrentExperience(0) to refresh the bar and label. Every experience change runs any
 * level-ups, redraws the bar and saves. LvlUp raises attack and max health on the sibling
 * BehaviourController and Health components, and LostExp removes a share of the experience.
 */
using UnityEngine;

public class PetExperience : MonoBehaviour 
{
	public int curLvl;
    public int curExp;
    public int maxExp = 100;
    public float attackEachLvl = 5f;
    public float hpEachLvl = 20f;

	public GameObject expBar;
    public float barLength = 400.0f;
    public UILabel label;
	
    public GameObject levelUpEffect;

    private Health health;
    private BehaviourController controller;

    void Start()
    {
        health = gameObject.GetComponent<Health>();
        controller = gameObject.GetComponent<BehaviourController>();

        // The defaults apply on first run; attack and max health fall back to the values already
        // set on the components.
        curLvl = CharPrefs.Current().GetInt(name + " Current Level", 0);
        curExp = CharPrefs.Current().GetInt(name + " Current Experience", 0);
        maxExp = CharPrefs.Current().GetInt(name + " Max Experience", 100);
        
        controller.attackDamage = CharPrefs.Current().GetFloat(name + " Attack", controller.attackDamage);
        health.maxHealth = CharPrefs.Current().GetFloat(name + " MaxHealth", health.maxHealth);

        SendMessage("UpdateBars", SendMessageOptions.DontRequireReceiver);
        AddjustCurrentExperience(0);
    }
    
    private bool exploringMode { get { return TerrainLoader.Exploring; } }
    
    public void AddjustCurrentExperience(int adj)
    {
        // In exploring mode the bar and label are hidden and experience is left unchanged.
        if (exploringMode)
        {
            expBar.SetActiveRecursively(false);
            label.gameObject.SetActiveRecursively(false);
            return;
        }

        curExp += adj;
        if (curExp < 0)
            curExp = 0;

        // The comparison is strict, so experience equal to maxExp does not level up. For example,
        // curExp 250 with maxExp 100 becomes 150 at the next level with maxExp 105, then 45 with
        // maxExp 110.
        while (curExp > maxExp && curLvl < 30)
        {
            curExp = curExp - maxExp;
            LvlUp();
            maxExp = maxExp * 105 / 100;
        }

        if (curLvl > 30)
            curLvl = 30;

        // At the level cap the bar is drawn full.
        if (curLvl == 30)
            curExp = maxExp;
            
        label.text = "Lvl " + curLvl;
        float currentBarValue = barLength * ((float)curExp / maxExp);
        var localScale = expBar.transform.localScale;
        localScale.x = currentBarValue;
        expBar.transform.localScale = localScale;

        SaveStats();
    }

    public void LvlUp() 
    {
        GameObject effect = (GameObject)Instantiate(levelUpEffect, transform.position, transform.rotation);
        effect.transform.parent = transform;
        
        curLvl++;
        controller.attackDamage += attackEachLvl;
        health.maxHealth += hpEachLvl;
    }

    public void LostExp()
    {
        // The loss is 5 percent, truncated, so 39 experience loses 1.
        int exp = (int)(curExp * 0.05f);

        AddjustCurrentExperience(-exp);
        SaveStats();
    }


    public void SaveStats()
    {
        CharPrefs.Current().SetInt(name + " Current Level", curLvl);
        CharPrefs.Current().SetInt(name + " Current Experience", curExp);
        CharPrefs.Current().SetInt(name + " Max Experience", maxExp);
        CharPrefs.Current().SetFloat(name + " Attack", controller.attackDamage);
        CharPrefs.Current().SetFloat(name + " MaxHealth", health.maxHealth);
    }

}
