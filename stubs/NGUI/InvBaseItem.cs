// Stand-in for NGUI's inventory example: an item's kind, here only the slots the game uses.
public class InvBaseItem
{
	public enum Slot
	{
		None,
		LeftHand,
		RightHand,
		Body
	}
}
