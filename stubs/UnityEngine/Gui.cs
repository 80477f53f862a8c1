// Stand-in for the Unity engine: textures, GUI elements, cameras, lights, renderers and the
// smaller engine types. Nothing is drawn (the renderer is not rebuilt); the state is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A blank placeholder for the art.
	/// </summary>
	public class Texture : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		/// <summary>
		/// At the transform's position in screen fractions, moved by the inset's x and y, with the
		/// inset's size.
		/// </summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		public static void BeginGroup(Rect position)
		{
		}

		public static void EndGroup()
		{
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The scene's first camera.
		/// </summary>
		public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
	}

	public class Light : Behaviour
	{
	}

	public class Material
	{
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			float value;
			floats.TryGetValue(name, out value);
			return value;
		}
	}

	/// <summary>
	/// One material per object.
	/// </summary>
	public class Renderer : Component
	{
		public readonly Material material = new Material();
	}

	public enum TextAnchor
	{
		MiddleRight = 5
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
