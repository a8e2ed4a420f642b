// Stand-in for the Unity engine: the host's side, not Unity's API. It holds the scene and runs the
// frame loop (Start, FixedUpdate, Update, physics, coroutines, end of frame, destroys) that the
// example and the tests drive, and delivers messages as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static bool loading = true;
		internal static double now;
		internal static int frameCount;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// What Debug.Log and the notices printed, in order.
		public static List<string> log = new List<string>();

		// Starts an empty scene whose saved files go under dataPath. Objects made from here on are
		// the scene's; they wake up at the first frame, as a loaded scene does.
		public static void Reset(string dataPath)
		{
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			loads.Clear();
			kept.Clear();
			log.Clear();
			loading = true;
			now = 0;
			frameCount = 0;
			System.IO.Directory.CreateDirectory(dataPath);
			Application.persistentDataPath = dataPath;
			Application.loadedLevelName = "";
			Random.seed = 1;
			Input.Reset();
			Physics.Reset();
		}

		// Takes an object and its children out of the scene: a prefab that waits to be instantiated.
		public static void Prefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform)
			{
				Prefab(child.gameObject);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
			{
				Frame();
			}
		}

		/// <summary>
		/// Each frame runs Start, one FixedUpdate and one Update for every running script, then
		/// moves bodies and sends triggers; Unity runs FixedUpdate zero or more times per frame at
		/// a fixed step and does physics and triggers after it, before Update.
		/// </summary>
		public static void Frame()
		{
			if (loading)
			{
				loading = false;
				foreach (GameObject go in Active())
				{
					Wake(go);
				}
			}
			frameCount++;
			now += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started && Runs(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			}
			CallAll("FixedUpdate");
			CallAll("Update");
			Physics.Step();
			foreach (AsyncOperation load in loads.ToArray())
			{
				Advance(load);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.endOfFrame && frameCount > c.frame && now >= c.resumeAt - 1e-6)
				{
					Step(c);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.endOfFrame)
				{
					Step(c);
				}
			}
			Object[] destroyed = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object obj in destroyed)
			{
				Remove(obj);
			}
			Input.EndFrame();
		}

		// Sends OnApplicationQuit, as Unity does when the player quits.
		public static void Quit()
		{
			foreach (GameObject go in Active())
			{
				Send(go, "OnApplicationQuit", null, false);
			}
		}

		internal static List<GameObject> Active()
		{
			return objects.FindAll(IsActive);
		}

		static bool IsActive(GameObject go)
		{
			return go.activeSelf;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in Active())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour)
					{
						scripts.Add((MonoBehaviour)c);
					}
				}
			}
			return scripts;
		}

		static bool Runs(MonoBehaviour script)
		{
			return script.enabled && !script.destroyed && script.owner.activeSelf && script.owner.inScene;
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && Runs(script))
				{
					Call(script, message);
				}
			}
		}

		internal static void Added(Component c)
		{
			MonoBehaviour script = c as MonoBehaviour;
			if (script != null && !loading && c.owner.inScene && c.owner.activeSelf)
			{
				Wake(script);
			}
		}

		static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Wake((MonoBehaviour)c);
				}
			}
		}

		static void Wake(MonoBehaviour script)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				Call(script, "Awake");
			}
			if (script.enabled)
			{
				Call(script, "OnEnable");
			}
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelf == value)
			{
				return;
			}
			go.activeSelf = value;
			if (loading || !go.inScene)
			{
				return;
			}
			if (value)
			{
				Wake(go);
			}
			else
			{
				Sleep(go);
			}
		}

		static void Sleep(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour script = c as MonoBehaviour;
				if (script != null)
				{
					if (script.awoken && script.enabled)
					{
						Call(script, "OnDisable");
					}
					StopCoroutines(script);
				}
			}
		}

		/// <summary>
		/// Only OnDisable reaches the removed scripts here; Unity also sends OnDestroy.
		/// </summary>
		static void Remove(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null)
			{
				foreach (Transform child in go.transform)
				{
					Remove(child.gameObject);
				}
				if (go.activeSelf && go.inScene)
				{
					Sleep(go);
				}
				foreach (Component part in go.components)
				{
					part.destroyed = true;
				}
				go.transform.SetParent(null);
				objects.Remove(go);
			}
			else if (c != null)
			{
				MonoBehaviour script = c as MonoBehaviour;
				if (script != null && script.awoken && script.enabled && c.owner.activeSelf)
				{
					Call(script, "OnDisable");
				}
				if (script != null)
				{
					StopCoroutines(script);
				}
				c.owner.components.Remove(c);
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Each frame raises progress by 0.25 until it is 1 and the frame after that finishes the
		/// load, which brings in no objects of the new level, unlike Unity: it only removes the
		/// root objects not kept, at once rather than at frame end.
		/// </summary>
		static void Advance(AsyncOperation load)
		{
			if (load.progress < 1)
			{
				load.progress = Math.Min(1, load.progress + 0.25f);
				return;
			}
			loads.Remove(load);
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !kept.Contains(go))
				{
					Remove(go);
				}
			}
			Application.loadedLevelName = load.level;
			load.isDone = true;
			Debug.Log("Loaded level " + load.level);
		}

		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(original, copies);
			copy.name = original.name + "(Clone)";
			foreach (Object part in copies.Values)
			{
				for (Type t = part.GetType(); t != typeof(Object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = field.GetValue(part) as Object;
						Object moved;
						if ((object)value != null && copies.TryGetValue(value, out moved))
						{
							field.SetValue(part, moved);
						}
					}
				}
			}
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.activeSelf = original.activeSelf;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component part = c.Copy();
				part.owner = copy;
				MonoBehaviour script = part as MonoBehaviour;
				if (script != null)
				{
					script.awoken = false;
					script.started = false;
				}
				copy.components.Add(part);
				copies[c] = part;
			}
			foreach (Transform child in original.transform)
			{
				Clone(child.gameObject, copies).transform.SetParent(copy.transform);
			}
			return copy;
		}

		// A new copy in the scene wakes at once, as Instantiate does in Unity.
		internal static void Enter(GameObject go)
		{
			if (go.activeSelf)
			{
				Wake(go);
			}
			foreach (Transform child in go.transform)
			{
				Enter(child.gameObject);
			}
		}

		internal static bool Send(GameObject go, string message, object value, bool hasValue)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour script = c as MonoBehaviour;
				if (script != null && Invoke(script, message, value, hasValue))
				{
					found = true;
				}
			}
			return found;
		}

		internal static void Call(MonoBehaviour script, string message)
		{
			Invoke(script, message, null, false);
		}

		// Calls the method of that name, public or private, declared in the script's class or a base
		// class; with the value where it takes one. A method that returns IEnumerator is started as
		// a coroutine.
		static bool Invoke(MonoBehaviour script, string message, object value, bool hasValue)
		{
			MethodInfo[] found = Methods(script.GetType(), message);
			if (found.Length == 0)
			{
				return false;
			}
			MethodInfo method = found[0];
			foreach (MethodInfo m in found)
			{
				if (m.GetParameters().Length == (hasValue ? 1 : 0))
				{
					method = m;
				}
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null : new object[] { Convert(value, parameters[0].ParameterType) };
			try
			{
				IEnumerator routine = method.Invoke(script, args) as IEnumerator;
				if (routine != null)
				{
					StartCoroutine(script, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
			{
				return value == null && type.IsValueType ? Activator.CreateInstance(type) : value;
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, value.ToString());
			}
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		static MethodInfo[] Methods(Type type, string message)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methods.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				methods[type] = byName;
			}
			MethodInfo[] found;
			if (!byName.TryGetValue(message, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; list.Count == 0 && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == message)
						{
							list.Add(m);
						}
					}
				}
				found = list.ToArray();
				byName[message] = found;
			}
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (ReferenceEquals(c.owner, owner))
				{
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}

		static void Step(Coroutine c)
		{
			if (c.done)
			{
				return;
			}
			bool more = false;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			if (!more || c.done)
			{
				c.done = true;
				coroutines.Remove(c);
				return;
			}
			// Any yielded value but WaitForSeconds or WaitForEndOfFrame, a nested Coroutine
			// included, resumes on the next frame; in Unity, yielding a Coroutine waits until that
			// coroutine ends.
			object wait = c.routine.Current;
			c.frame = frameCount;
			c.endOfFrame = wait is WaitForEndOfFrame;
			c.resumeAt = wait is WaitForSeconds ? now + ((WaitForSeconds)wait).seconds : now;
		}
	}
}
