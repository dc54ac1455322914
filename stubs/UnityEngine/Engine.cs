// Stand-in for the Unity engine: the frame loop, the engine's side of the host.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The scene and the frame loop. The host builds each level's objects in loadLevel and feeds
	/// input through SetInput; objects it keeps out of the scene are prefabs.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static System.Action<string> loadLevel;
		internal static List<GameObject> destroyed = new List<GameObject>();
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		public static void Add(GameObject go)
		{
			objects.Add(go);
		}

		public static void SetInput(string name, float value)
		{
			Input.values[name] = value;
		}

		/// <summary>
		/// Empties the scene, as a level load does.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			destroyed.Clear();
			touching.Clear();
		}

		/// <summary>
		/// A pending level load first, then Start, FixedUpdate, the physics step, Update and the
		/// removal of destroyed objects, in Unity's order.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			if(Application.levelToLoad != null)
			{
				Clear();
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
				loadLevel(Application.loadedLevelName);
			}
			Time.deltaTime = deltaTime;
			List<GameObject> scene = new List<GameObject>(objects);
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach(GameObject go in scene)
			{
				behaviours.AddRange(go.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c));
			}
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			behaviours.ForEach(b => Send(b, "FixedUpdate"));
			Step(scene, deltaTime);
			behaviours.ForEach(b => Send(b, "Update"));
			foreach(GameObject go in destroyed)
			{
				objects.Remove(go);
			}
			destroyed.Clear();
			Input.lastFrame = new Dictionary<string, float>(Input.values);
		}

		/// <summary>
		/// Moves each body by its velocity, then tells both sides of each pair of spheres that newly
		/// overlap, where at least one has a Rigidbody.
		/// </summary>
		static void Step(List<GameObject> scene, float deltaTime)
		{
			List<SphereCollider> spheres = new List<SphereCollider>();
			foreach(GameObject go in scene)
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if(body != null)
				{
					if(body.movePosition.HasValue)
					{
						go.transform.position = body.movePosition.Value;
						body.movePosition = null;
					}
					go.transform.position = go.transform.position + body.velocity * deltaTime;
				}
				SphereCollider sphere = go.GetComponent<SphereCollider>();
				if(sphere != null)
				{
					spheres.Add(sphere);
				}
			}
			List<(SphereCollider, SphereCollider)> entered = new List<(SphereCollider, SphereCollider)>();
			for(int i = 0; i < spheres.Count; i++)
			{
				for(int j = i + 1; j < spheres.Count; j++)
				{
					SphereCollider a = spheres[i], b = spheres[j];
					if(a.rigidbody == null && b.rigidbody == null)
					{
						continue;
					}
					Vector3 pa = a.transform.position, pb = b.transform.position;
					float dx = pa.x - pb.x, dy = pa.y - pb.y, dz = pa.z - pb.z;
					float reach = a.radius + b.radius;
					if(dx * dx + dy * dy + dz * dz < reach * reach)
					{
						if(touching.Add((a, b)))
						{
							entered.Add((a, b));
						}
					}
					else
					{
						touching.Remove((a, b));
					}
				}
			}
			foreach((SphereCollider a, SphereCollider b) in entered)
			{
				Collide(a, b);
				Collide(b, a);
			}
		}

		static void Collide(Collider self, Collider other)
		{
			Collision collision = new Collision { contacts = new[] { new ContactPoint { otherCollider = other } } };
			foreach(Component component in self.gameObject.components.ToArray())
			{
				if(component is MonoBehaviour behaviour)
				{
					Send(behaviour, "OnCollisionEnter", collision);
				}
			}
		}

		// Unity finds these messages by name, private or not.
		public static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
			}
		}
	}
}
