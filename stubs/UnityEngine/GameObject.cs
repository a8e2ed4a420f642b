// Stand-in for the Unity engine: GameObject, with components, activation, tags and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf = true;
		internal bool inScene = true;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform ownTransform;

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public bool active
		{
			get { return activeSelf; }
			set { Host.SetActive(this, value); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public bool CompareTag(string other)
		{
			return tag == other;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
				{
					found.Add((T)c);
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// The search goes on into the children of an inactive child, so a component on an active
		/// grandchild below an inactive object is found here, while Unity searches only objects
		/// active in the hierarchy.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = activeSelf ? GetComponent<T>() : null;
			foreach (Transform child in transform)
			{
				if (found == null)
				{
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		/// <summary>
		/// Host.Active() tests only each object's own flag, so this can return an active child of
		/// an inactive parent, which Unity's Find never returns.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.Active())
			{
				if (go.name == name)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		/// <summary>
		/// Any string works as a tag here and gives an empty array when nothing matches, while
		/// Unity throws for a tag not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.Active())
			{
				if (go.tag == tag)
				{
					found.Add(go);
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, true, options); }

		void SendMessage(string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (!Host.Send(this, methodName, value, hasValue) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, false, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { BroadcastMessage(methodName, value, true, options); }

		void BroadcastMessage(string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (!Broadcast(methodName, value, hasValue) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		bool Broadcast(string methodName, object value, bool hasValue)
		{
			bool found = Host.Send(this, methodName, value, hasValue);
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf && child.gameObject.Broadcast(methodName, value, hasValue))
				{
					found = true;
				}
			}
			return found;
		}
	}
}
