// Stand-in for the Unity engine, not the engine: it draws and plays nothing, and keeps the state
// that a renderer, a mixer or the physics would read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector3[] normals;
		public Vector2[] uv;
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
		private Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string propertyName, float value)
		{
			values[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return values.TryGetValue(propertyName, out object value) ? (float) value : 0;
		}

		public void SetVector(string propertyName, Vector4 value)
		{
			values[propertyName] = value;
		}
	}

	public class Renderer : Component
	{
		internal Material mat;

		// Each renderer has a material of its own.
		public Material material
		{
			get { return mat ?? (mat = new Material()); }
			set { mat = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	// Only box colliders are met by rays and triggers; the scripts cast no ray at the map's mesh.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return System.Math.Abs(d.x) < Extent(0) + other.Extent(0)
				&& System.Math.Abs(d.y) < Extent(1) + other.Extent(1)
				&& System.Math.Abs(d.z) < Extent(2) + other.Extent(2);
		}

		internal float Extent(int axis)
		{
			Vector3 s = transform.localScale;
			return (axis == 0 ? size.x * s.x : axis == 1 ? size.y * s.y : size.z * s.z) / 2;
		}

		// The distance along the ray to the box, or -1 when the ray misses it.
		internal float Hit(Ray ray)
		{
			float near = 0, far = float.MaxValue;
			Vector3 c = transform.position;
			float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			for (int axis = 0; axis < 3; axis++)
			{
				float e = Extent(axis);
				if (d[axis] == 0)
				{
					if (System.Math.Abs(o[axis]) > e)
					{
						return -1;
					}
					continue;
				}
				float t1 = (-e - o[axis]) / d[axis], t2 = (e - o[axis]) / d[axis];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class AudioSource : Behaviour
	{
		private float vol = 1;

		public bool isPlaying { get; private set; }

		public float volume
		{
			get { return vol; }
			set { vol = Mathf.Clamp(value, 0, 1); }
		}

		/// <summary>
		/// This only sets isPlaying, and nothing here clears it again. In Unity, isPlaying turns
		/// false when the clip ends or Stop is called.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public int particleCount { get; private set; }

		/// <summary>
		/// Emitted particles are only counted and never die. In Unity, particleCount drops as
		/// particles reach the end of their lifetime.
		/// </summary>
		public void Emit(int count)
		{
			particleCount += count;
		}
	}

	public class CanvasGroup : Component
	{
		private float groupAlpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;

		public float alpha
		{
			get { return groupAlpha; }
			set { groupAlpha = Mathf.Clamp(value, 0, 1); }
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The active, enabled camera on an object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Host.objects)
				{
					Camera c = o.GetComponent<Camera>();
					if (o.tag == "MainCamera" && o.activeInHierarchy && c != null && c.enabled)
					{
						return c;
					}
				}
				return null;
			}
		}

		private float TanHalfHeight
		{
			get { return (float) System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
		}

		private float Aspect
		{
			get { return (float) Screen.width / Screen.height; }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 direction = new Vector3((2 * position.x / Screen.width - 1) * TanHalfHeight * Aspect, (2 * position.y / Screen.height - 1) * TanHalfHeight, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = transform.rotation.Inverse() * (position - transform.position);
			return new Vector3((v.x / v.z / (TanHalfHeight * Aspect) + 1) * Screen.width / 2, (v.y / v.z / TanHalfHeight + 1) * Screen.height / 2, v.z);
		}
	}
}
