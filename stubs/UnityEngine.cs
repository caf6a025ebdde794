// Stand-in for the Unity engine, which can't run here: only the members that the scripts call,
// and the few that a host needs to set them going (the scene, keys, mouse clicks, the frame's time).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			// A component passed here stays as it was in this stub, unlike Unity, which removes
			// that component; a GameObject leaves the scene list at once, where Unity waits for
			// the end of the frame.
			GameObject.scene.Remove(obj as GameObject);
		}

		// copies the object of original with all its components into the scene; a component gives the copy's same component
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			// Only the object's own components are copied in this stub; Unity also copies its
			// child objects.
			foreach (Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

		public static GameObject Find(string name)
		{
			return scene.Find(obj => obj.name == name);
		}

		public Component GetComponent(System.Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// calls the method named so, public or not, on each script of this object, as Unity's messages do
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return (Renderer)gameObject.GetComponent(typeof(Renderer)); } }
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 position
		{
			// Only the parent's position is added, ignoring its rotation and scale, unlike Unity,
			// which applies the parent's whole transform.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			System.Numerics.Quaternion now = new System.Numerics.Quaternion(turn.x, turn.y, turn.z, turn.w) * new System.Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w);
			rotation = new Quaternion(now.X, now.Y, now.Z, now.W);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(float x, float y, float z)
		{
			// The force goes straight into velocity in this stub, unlike Unity, which applies it
			// over the next physics step divided by mass.
			velocity += new Vector3(x, y, z);
		}
	}

	public class Collider : Component { }
	public class Renderer : Component { public Material material = new Material(); }
	public class Material : Object { public Texture mainTexture; }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 up = new Vector3(0, 1, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			System.Numerics.Quaternion turn = System.Numerics.Quaternion.CreateFromAxisAngle(new System.Numerics.Vector3(axis.x, axis.y, axis.z), angle * (float)System.Math.PI / 180);
			return new Quaternion(turn.X, turn.Y, turn.Z, turn.W);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			System.Numerics.Vector3 turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x, point.y, point.z), new System.Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w));
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * System.Math.Clamp(t, 0, 1);
		}

		public static float Round(float f)
		{
			return (float)System.Math.Round(f);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Input
	{
		// the keys that the host pressed in this frame
		public static List<string> keysDown = new List<string>();

		public static bool GetKeyDown(string name)
		{
			return keysDown.Contains(name);
		}
	}

	public static class Random
	{
		public static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		// the host's mouse click of this frame, and what was drawn in it
		public static Vector3? click;
		public static List<string> drawn = new List<string>();
		static Vector3 origin;

		public static bool Button(Rect rect, string text)
		{
			rect.x += origin.x;
			rect.y += origin.y;
			drawn.Add(text + " " + rect);
			return click != null && rect.Contains(click.Value);
		}

		public static Rect Window(int id, Rect rect, WindowFunction func, string title)
		{
			drawn.Add("window " + title + " " + rect);
			origin = new Vector3(rect.x, rect.y, 0);
			func(id);
			origin = Vector3.zero;
			return rect;
		}
	}

	public static class Application
	{
		public static int loadedLevel = -1;
		public static string loadedLevelName;

		public static void LoadLevel(int index)
		{
			// Only records the request in this stub; Unity loads the level and replaces the scene.
			loadedLevel = index;
			MonoBehaviour.print("level asked for: " + index);
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			MonoBehaviour.print("level asked for: " + name);
		}
	}
}
