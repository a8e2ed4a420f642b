// Stand-in for NGUI's inventory example: the items in the player's slots.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	public InvGameItem[] items = new InvGameItem[4];

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		return items[(int)slot];
	}

	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem old = items[(int)slot];
		items[(int)slot] = item;
		return old;
	}

	// The value plus that stat's amounts on every equipped item.
	public float ApplyStats(InvStat.Identifier id, float value)
	{
		foreach (InvGameItem item in items)
		{
			if (item != null)
			{
				foreach (InvStat stat in item.stats)
				{
					if (stat.id == id)
					{
						value += stat.amount;
					}
				}
			}
		}
		return value;
	}
}
