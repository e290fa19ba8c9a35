// A stand-in for the Unity engine, not the engine: input, time, levels, player prefs, ray casts,
// and Host, the part of Unity that has no public call: it starts the player and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool held;
		internal static bool wasHeld;
		static bool down;

		// Only the left button, 0, is ever pressed.
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		internal static void NextFrame()
		{
			down = held && !wasHeld;
			wasHeld = held;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		internal static readonly HashSet<Object> kept = new HashSet<Object>();

		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Removes every object that DontDestroyOnLoad did not keep; the host then builds the level.
		/// </summary>
		public static void LoadLevel(int index)
		{
			GameObject.live.RemoveAll(o => !kept.Contains(o));
			Host.behaviours.RemoveAll(b => !GameObject.live.Contains(b.gameObject));
			loadedLevel = index;
		}

		public static void Quit()
		{
			foreach (var behaviour in Host.behaviours.ToArray())
			{
				Host.Send(behaviour, "OnApplicationQuit");
			}
		}
	}

	/// <summary>
	/// Kept in memory; a missing key reads as 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static float GetFloat(string key) => values.TryGetValue(key, out var value) && value is float f ? f : 0;
		public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int i ? i : 0;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public struct Ray
	{
		Vector3 normalizedDirection;

		public Vector3 origin { get; set; }
		public Vector3 direction
		{
			get => normalizedDirection;
			set => normalizedDirection = value.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest box along the ray, triggers included; a box that holds the ray's origin is not hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			foreach (var collider in Host.Colliders())
			{
				var min = collider.transform.position - collider.size / 2;
				var max = collider.transform.position + collider.size / 2;
				float near = 0, far = float.PositiveInfinity;
				var inside = true;
				for (var i = 0; i < 3; i++)
				{
					float origin = ray.origin[i], direction = ray.direction[i];
					inside &= origin > min[i] && origin < max[i];
					if (direction == 0)
					{
						if (origin < min[i] || origin > max[i])
						{
							far = -1;
						}
						continue;
					}
					float t1 = (min[i] - origin) / direction, t2 = (max[i] - origin) / direction;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && (hitInfo.collider == null || near < hitInfo.distance))
				{
					hitInfo.collider = collider;
					hitInfo.distance = near;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// Unity's own part, which Unity does not offer as a call: the host starts the player, sets the
	/// mouse and runs frames. Messages are found by name, as Unity does.
	/// </summary>
	public static class Host
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// A new run of the player: no objects, level 0, time 0, no button held. Player prefs stay.
		/// </summary>
		public static void Launch()
		{
			GameObject.live.Clear();
			Application.kept.Clear();
			Application.loadedLevel = 0;
			behaviours.Clear();
			started.Clear();
			overlapping.Clear();
			Time.time = 0;
			Input.held = Input.wasHeld = false;
		}

		public static void SetMouse(Vector3 position, bool leftButtonHeld)
		{
			Input.mousePosition = position;
			Input.held = leftButtonHeld;
		}

		/// <summary>
		/// Start once before a behaviour's first Update, Update on every live behaviour in the order
		/// they were added, then OnTriggerExit to a trigger's behaviours when another box stops
		/// overlapping it.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.NextFrame();
			foreach (var behaviour in behaviours.ToArray())
			{
				if (started.Add(behaviour))
				{
					Send(behaviour, "Start");
				}
			}
			foreach (var behaviour in behaviours.ToArray())
			{
				Send(behaviour, "Update");
			}
			var colliders = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var trigger in colliders.Where(c => c.isTrigger))
			{
				foreach (var other in colliders.Where(c => c != trigger && Overlap(trigger, c)))
				{
					now.Add((trigger, other));
				}
			}
			foreach (var (trigger, other) in overlapping.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
			{
				foreach (var behaviour in trigger.gameObject.components.OfType<MonoBehaviour>())
				{
					Send(behaviour, "OnTriggerExit", other);
				}
			}
			overlapping = now;
		}

		internal static IEnumerable<Collider> Colliders() => GameObject.live.SelectMany(o => o.components).OfType<Collider>();

		static bool Overlap(Collider a, Collider b)
		{
			var distance = a.transform.position - b.transform.position;
			var reach = (a.size + b.size) / 2;
			return Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y && Math.Abs(distance.z) < reach.z;
		}

		internal static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
		{
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
