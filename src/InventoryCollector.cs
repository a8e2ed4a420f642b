/*
 * Counts items by name, never below zero, and wears down the right-hand item: when its uses run
 * out it is unequipped and one is taken off its count.
 */
using System.Collections.Generic;
using UnityEngine;

/// Item counts by name; the right-hand item wears out as it is used.
public class InventoryCollector : MonoBehaviour
{
	Dictionary<string, int> counts = new Dictionary<string, int>();

	public int Count(string itemName)
	{
		int count;
		// A name never collected leaves count at 0.
		counts.TryGetValue(itemName, out count);
		return count;
	}

	public void Collect(string itemName, int level, int amount)
	{
		counts[itemName] = Mathf.Max(0, Count(itemName) + amount);
	}

	public void Consume()
	{
		InvEquipment equipment = GetComponent<InvEquipment>();
		InvGameItem item = equipment.GetItem(InvBaseItem.Slot.RightHand);
		if (item == null)
		{
			return;
		}
		item.uses--;
		if (item.uses <= 0)
		{
			equipment.Replace(InvBaseItem.Slot.RightHand, null);
			Collect(item.name, 0, -1);
		}
	}
}
