// Stand-in for the Unity engine: Debug prints to standard output and keeps the line in Host.log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			System.Console.WriteLine(line);
			Host.log.Add(line);
		}

		public static void LogError(object message)
		{
			Log("Error: " + message);
		}
	}
}
