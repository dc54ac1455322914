// Stand-in for the Unity engine: objects, components and the scene hierarchy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Scene objects sit in Engine.objects; Instantiate copies components shallowly, then repoints
	/// fields that referred to the source's own parts.
	/// </summary>
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Clones the original's GameObject with all its components; references to the original's own
		/// parts are pointed at the clone's, as Unity does.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.components.Clear();
			var map = new Dictionary<Object, Object> { { source, clone } };
			foreach(Component component in source.components)
			{
				Component copy = component.Clone();
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach(Component copy in clone.components)
			{
				for(System.Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
				{
					foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if(field.GetValue(copy) is Object value && map.TryGetValue(value, out Object mapped))
						{
							field.SetValue(copy, mapped);
						}
					}
				}
			}
			// Unlike Unity, the rotation argument is ignored and child objects are not cloned with
			// the source.
			clone.transform.position = position;
			Engine.Add(clone);
			return map[original];
		}

		/// <summary>
		/// The GameObject leaves the scene at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Unlike Unity, which can destroy a single component, passing a component here fails
			// the cast.
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.tag == tag;
		}

		internal virtual Component Clone()
		{
			Component copy = (Component)MemberwiseClone();
			copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(go => go.tag == tag);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;

		/// <summary>
		/// Children are the scene's objects whose parent is this transform.
		/// </summary>
		public Transform FindChild(string name)
		{
			GameObject child = Engine.objects.Find(go => go.transform.parent == this && go.name == name);
			return child == null ? null : child.transform;
		}
	}
}
