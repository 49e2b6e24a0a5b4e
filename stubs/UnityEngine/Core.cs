// Stand-in for the Unity engine: objects, components and world-space transforms, no scene files.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Every object made, in order; the host clears it for a new scene and runs its frames over it.
		/// </summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}
		/// <summary>
		/// Calls the method, private or not, on each MonoBehaviour that has it, as the engine calls Start or Update.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach(var b in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if(m != null)
					m.Invoke(b, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>
	/// Positions and rotations are world values; a parent only groups its children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 position = Vector3.zero;
		public Quaternion rotation = Quaternion.identity;
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
