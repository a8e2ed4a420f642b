/*
 * Tests of melee and staff attacks against enemies, NPCs and the pet. They also check sword wear
 * and the staff's mana cost and charge time.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : Play
{
	[Fact]
	public void TheHandHitsEnemiesAndAngryNPCsButNeverPets()
	{
		// Two presses in a row land one hit of 13. After AddjustDamage 5 and a wait, a hit takes
		// 18, leaving 69.
		Do("aim Enemy", "press Fire1", "press Fire1");
		Assert.Equal(100 - (10 + 3), Health("Enemy"));
		Do("send Hand AddjustDamage 5", "wait 1", "press Fire1");
		Assert.Equal(87 - (15 + 3), Health("Enemy"));
		// A calm NPC takes nothing. Once it is angry it takes 18, while the pet takes none.
		Do("aim NPC", "wait 1", "press Fire1");
		Assert.Equal(100, Health("NPC"));
		Get<Health>("NPC").angry = true;
		Do("press Fire1", "aim Pet", "wait 1", "press Fire1");
		Assert.Equal(100 - (15 + 3), Health("NPC"));
		Assert.Equal(100, Health("Pet"));
	}

	[Fact]
	public void DoubleSwordsStrikeTwiceAndWearTheSwordOut()
	{
		// One press with double swords lands two hits of 18, leaving 64, and the sword then has 9
		// uses.
		Do("off Hand", "on Swords", "item RightHand Sword", "aim Enemy", "press Fire1", "wait 1");
		Assert.Equal(100 - 2 * (15 + 3), Health("Enemy"));
		InvEquipment equipment = Get<InvEquipment>("Inventory");
		Assert.Equal(9, equipment.GetItem(InvBaseItem.Slot.RightHand).uses);
		equipment.GetItem(InvBaseItem.Slot.RightHand).uses = 1;
		// With 1 use left, the next strike empties the slot and removes the sword from the
		// inventory.
		Do("press Fire1");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.RightHand));
		Assert.Equal(0, Count("Sword"));
	}

	[Fact]
	public void AHeldStaffCastsForManaOrWarns()
	{
		// Holding fire for 1.1 s casts once for 24 and leaves mana between 70 and 71. With mana
		// set to 10, the next cast is refused with a notice.
		Do("off Hand", "on Staff", "item RightHand Staff", "aim Enemy", "hold Fire1", "wait 1.1");
		Assert.Equal(100 - (20 + 4), Health("Enemy"));
		Assert.InRange(Stat(2).Value, 70, 71);
		Stat(2).Value = 10;
		Do("wait 1.5");
		Assert.Contains("Notify: Not enough mana", Log);
		Assert.Equal(76, Health("Enemy"));
	}

	[Fact]
	public void ReleasingTheButtonDropsTheCharge()
	{
		// Two 0.6 s holds split by a release deal nothing, so the charge restarts. A further 0.5
		// s, making 1.1 s held, lands the 24.
		Do("off Hand", "on Staff", "aim Enemy", "hold Fire1", "wait 0.6", "release Fire1", "hold Fire1", "wait 0.6");
		Assert.Equal(100, Health("Enemy"));
		Do("wait 0.5");
		Assert.Equal(76, Health("Enemy"));
	}
}
