// Stand-in for the Unity engine: Application. No scene files exist: loading a level only ends the
// scene (but what DontDestroyOnLoad keeps) and names the level.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = ".";
		public static string loadedLevelName = "";

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation load = new AsyncOperation();
			load.level = levelName;
			Host.loads.Add(load);
			return load;
		}
	}
}
