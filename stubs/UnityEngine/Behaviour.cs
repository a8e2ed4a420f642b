// Stand-in for the Unity engine: Behaviour, a component that can be switched on and off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
				{
					return;
				}
				isEnabled = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null && script.awoken && owner.activeSelf && owner.inScene)
				{
					Host.Call(script, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}
}
