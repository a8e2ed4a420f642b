/// <summary>
/// A quest's name and state; it is available only when neither taken nor done.
/// </summary>
[System.Serializable]
public class Quest
{
	public string name;
	public bool taken;
	public bool done;

	public bool IsAvailabel()
	{
		return !taken && !done;
	}
}
