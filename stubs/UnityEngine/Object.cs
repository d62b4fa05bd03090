// Stand-in for the Unity engine, not the engine: objects, components and the scene hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal virtual bool Alive
		{
			get { return true; }
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || !a.Alive;
			bool bNull = ReferenceEquals(b, null) || !b.Alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && o.Alive;
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned in this stub. Unity also clones a component and
			// returns the matching component of the copy.
			return ((GameObject) original).Clone();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject) original).Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Destroying a component queues its whole GameObject in this stub. Unity removes only
			// that component.
			Host.destroyQueue.Add(obj as GameObject ?? ((Component) obj).gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		private bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf
		{
			get { return active; }
		}
		public bool activeInHierarchy
		{
			get { return active && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
		}
		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}
		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}
		public ParticleSystem particleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}
		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		internal override bool Alive
		{
			get { return !destroyed; }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes in this stub. Unity also calls OnEnable or OnDisable on the
			// object's behaviours.
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			// A RectTransform takes the place of the plain Transform.
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			Attach(c);
			return c;
		}

		private void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Host.behaviours.Add(b);
			}
		}

		// Copies the hierarchy with its components; fields that point into it point into the copy.
		internal GameObject Clone()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(this, map);
			copy.name = name + "(Clone)";
			foreach (Object o in map.Values)
			{
				if (!(o is MonoBehaviour))
				{
					continue;
				}
				for (System.Type type = o.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(o) is Object value && map.TryGetValue(value, out Object mapped))
						{
							f.SetValue(o, mapped);
						}
					}
				}
			}
			return copy;
		}

		private static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component clone = c.Copy();
				if (clone is Renderer r && r.mat != null)
				{
					r.mat = new Material { color = r.mat.color };
				}
				if (clone is MonoBehaviour b)
				{
					b.started = false;
					b.enabledSeen = false;
				}
				copy.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children)
			{
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform
		{
			get { return gameObject.transform; }
		}
		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}
		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}
		public ParticleSystem particleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}
		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		internal override bool Alive
		{
			get { return !gameObject.destroyed; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component) MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started, enabledSeen;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal float since;
		internal int frame;
		internal bool done;
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent keeps the local values.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (!ReferenceEquals(parentTransform, null))
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				// A null parent throws in this stub, while Unity accepts null and moves the object
				// to the root. Unity also keeps the world position, not the local one.
				value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = ReferenceEquals(parentTransform, null) ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(parentTransform, null) ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = ReferenceEquals(parentTransform, null) ? value : parentTransform.rotation.Inverse() * value; }
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}
	}

	public class RectTransform : Transform
	{
	}
}
