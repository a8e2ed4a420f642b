/*
 * Raises the mana stat's base maximum and refills mana to its maximum.
 */
using UnityEngine;

public class PlayerMana : MonoBehaviour 
{

    public CharStat mana;

    void Start()
    {
    }

    public void AddjustMaxMana(float adj)
    {
        mana.BaseMaxValue = mana.BaseMaxValue + adj;
        mana.Value = mana.MaxValue;
    }
}
