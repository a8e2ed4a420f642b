/*
 * Holds a stat's current value between 0 and a maximum that the equipment can change. StatChanged
 * fires with the value and the maximum on every set.
 */
using UnityEngine;

/// A player stat (health, breath, mana) whose maximum the equipment raises.
public class CharStat : MonoBehaviour
{
	public float BaseMaxValue = 100;
	public InvEquipment equipment;
	public InvStat.Identifier identifier;

	public event System.Action<float, float> StatChanged;

	float value;

	public float MaxValue
	{
		get { return equipment != null ? equipment.ApplyStats(identifier, BaseMaxValue) : BaseMaxValue; }
	}

	public float Value
	{
		get { return value; }
		set
		{
			// With MaxValue 100, setting 130 stores 100 and setting -5 stores 0.
			this.value = Mathf.Clamp(value, 0, MaxValue);
			if (StatChanged != null)
			{
				StatChanged(this.value, MaxValue);
			}
		}
	}

	void Awake()
	{
		value = MaxValue;
	}
}
