// Stand-in for the Unity engine: AddComponent adds this component type too.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public readonly System.Type type;

		public RequireComponent(System.Type type)
		{
			this.type = type;
		}
	}
}
