// Stand-in for NGUI's inventory example: an amount an item adds to one of the player's stats.
public class InvStat
{
	public enum Identifier
	{
		Armor,
		Health,
		Breath,
		Mana,
		HealthRecovery,
		ManaRecovery
	}

	public Identifier id;
	public float amount;
}
