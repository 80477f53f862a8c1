// Stand-in for the Unity engine: the objects of a scene and their components. It draws nothing;
// it keeps the state that the scripts read back. Unity itself is not rebuilt here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public override string ToString()
		{
			return name;
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) && IsNull(b) || (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object FindObjectOfType(Type type)
		{
			return Frames.Components().Find(type.IsInstanceOfType);
		}

		/// <summary>
		/// The object leaves the scene at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Frames.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Frames.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T found)
					return found;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			return Frames.objects.Find(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// The components of this object and of every object below it through Transform.parent.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in Frames.Components())
			{
				for (Transform t = c.transform; t != null; t = t.parent)
				{
					if (t == transform && c is T hit)
					{
						found.Add(hit);
						break;
					}
				}
			}
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Frames.waits.Add(new Frames.Wait { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine(string methodName)
		{
			Frames.Resume(new Frames.Wait { owner = this, method = methodName, routine = (IEnumerator)Frames.Send(this, methodName) });
		}

		public void StopCoroutine(string methodName)
		{
			Frames.waits.RemoveAll(w => w.owner == this && w.routine != null && w.method == methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		/// <summary>
		/// Turns the object about its own axis.
		/// </summary>
		public void Rotate(Vector3 axis, float angle)
		{
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}
	}
}
