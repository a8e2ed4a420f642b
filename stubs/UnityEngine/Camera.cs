// Stand-in for the Unity engine: Camera, a plain pinhole (or orthographic) over the screen.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 1;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}

		// Half the screen's height, in world units at one unit in front of the camera.
		float Scale(float depth)
		{
			return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Screen.height / 2f;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) / half, (position.y - half) / half, 0) * Scale(1);
			Quaternion turn = transform.rotation;
			if (orthographic)
			{
				return new Ray(transform.position + turn * offset, turn * Vector3.forward);
			}
			offset.z = 1;
			return new Ray(transform.position, turn * offset);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = Screen.height / 2f;
			float scale = Scale(local.z);
			return new Vector3(Screen.width / 2f + local.x / scale * half, half + local.y / scale * half, local.z);
		}
	}
}
