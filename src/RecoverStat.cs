/*
 * Every second, adds recoverSpeed, adjusted by the equipment's bonus for the chosen modifier, to
 * the given stat's value.
 */
using UnityEngine;
using System.Collections;

public class RecoverStat : MonoBehaviour
{
    public InvEquipment equipment;

    public CharStat stat;
    public float recoverSpeed;
    public InvStat.Identifier modifier;

    IEnumerator Start()
    {
        while(true)
        {
            yield return new WaitForSeconds(1);
            float adjust = equipment.ApplyStats(modifier, recoverSpeed);
            stat.Value += adjust;

        }
    }
}
