// Stand-in for NGUI's inventory example: one item, with its stats and the uses it has left.
using System.Collections.Generic;

public class InvGameItem
{
	public string name;
	public int uses = 10;
	public List<InvStat> stats = new List<InvStat>();

	public InvGameItem(string name)
	{
		this.name = name;
	}
}
