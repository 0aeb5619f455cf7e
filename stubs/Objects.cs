// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only what the game's scripts and the host call. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones the GameObject (or a component's GameObject) with its children and components,
		/// fields copied as they are, and moves the whole hierarchy to position.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var component = original as Component;
			var source = component != null ? component.gameObject : (GameObject)original;
			var clone = source.Clone(null);
			clone.transform.Move(position - source.transform.position);
			clone.transform.rotation = rotation;
			if (component == null)
				return clone;
			return clone.components[source.components.IndexOf(component)];
		}

		/// <summary>
		/// Casts to GameObject, so passing a component throws InvalidCastException in this stub,
		/// whereas Unity's Destroy removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			Engine.destroys.Add(((GameObject)obj, Engine.time + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.active && g.tag == tag);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		internal GameObject Clone(Transform parent)
		{
			// The clone keeps the source's name exactly, whereas Unity's Instantiate appends
			// (Clone) to the copied root's name.
			var clone = new GameObject(name) { tag = tag, active = active };
			clone.transform.position = transform.position;
			clone.transform.rotation = transform.rotation;
			clone.transform.localScale = transform.localScale;
			clone.transform.parent = parent;
			foreach (var component in components.Skip(1))
			{
				var copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (var child in transform.children)
				child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	/// <summary>
	/// Position and rotation are world values; a child keeps its own when its parent moves.
	/// Enumerating a transform gives its children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// This is the same value as eulerAngles and ignores the parent, whereas in Unity the local
		/// angles are relative to the parent's rotation.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		/// <summary>
		/// Only a direct child whose name matches in full is found, whereas Unity's Find also
		/// follows slash-separated paths down to deeper descendants.
		/// </summary>
		public Transform Find(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public void LookAt(Transform target)
		{
			var direction = target.position - position;
			if (direction.magnitude > 0)
				rotation = Quaternion.LookRotation(direction);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public Vector3 TransformDirection(float x, float y, float z)
		{
			return rotation * new Vector3(x, y, z);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}

		internal void Move(Vector3 offset)
		{
			position += offset;
			foreach (var child in children)
				child.Move(offset);
		}
	}
}
