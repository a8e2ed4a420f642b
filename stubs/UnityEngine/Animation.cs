// Stand-in for the Unity engine: Animation; it records the clip it was told to play.
namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		public string playing;

		public void CrossFade(string animation)
		{
			playing = animation;
		}
	}
}
