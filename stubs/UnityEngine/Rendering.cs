// Stand-in for Unity's engine: the camera and the mesh components, which keep what the scripts set
// on them; nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic = true;

		// The camera of the object tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// An orthographic projection: the camera's position is the screen's centre.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float pixelsPerUnit = pixelHeight / (2f * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * pixelsPerUnit + pixelWidth / 2f, (p.y - c.y) * pixelsPerUnit + pixelHeight / 2f, p.z - c.z);
		}
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];

		public void Clear()
		{
			vertices = normals = new Vector3[0];
			uv = new Vector2[0];
			colors = new Color[0];
			triangles = new int[0];
		}

		// Each vertex's normal: the sum of the faces it is a corner of, made unit length.
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[vertices.Length];
			for (int t = 0; t + 2 < triangles.Length; t += 3)
			{
				Vector3 a = vertices[triangles[t]], b = vertices[triangles[t + 1]], c = vertices[triangles[t + 2]];
				Vector3 face = Vector3.Cross(b - a, c - a);
				n[triangles[t]] += face;
				n[triangles[t + 1]] += face;
				n[triangles[t + 2]] += face;
			}
			for (int i = 0; i < n.Length; i++)
			{
				n[i] = n[i].normalized;
			}
			normals = n;
		}
	}

	public class MeshFilter : Component
	{
		Mesh own;

		public Mesh mesh
		{
			get { return own ?? (own = new Mesh()); }
			set { own = value; }
		}
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;

		// The Unity 4 shortcut to the object's renderer.
		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}
	}

	// A collider takes the clicks over its object while it is enabled.
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		public Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); }
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { isPlaying = false; }
	}

	// The mouse, as the host moves it and holds its buttons.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool[] mouseButtons = new bool[3];

		public static bool GetMouseButton(int button)
		{
			return mouseButtons[button];
		}
	}

	public class MeshRenderer : Renderer
	{
	}
}

namespace UnityEngine.EventSystems
{
	// Stand-in for Unity's event system: the scripts only import its namespace.
	public class EventSystem : MonoBehaviour
	{
	}
}
