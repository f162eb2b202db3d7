// Stand-in for the Unity engine's immediate-mode GUI and the math it uses, which are not rebuilt here:
// GUI.Button is true in the frame in which the host clicks inside its rect as GUI.matrix places it on the
// screen, and GUI.Label records its text and the screen pixel where it starts, for the host to show.
// Nothing is drawn.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	/// <summary>Holds the translation and scale of a TRS; rotation is not used by the GUI.</summary>
	public struct Matrix4x4 {
		public Vector3 position, scale;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { position = pos, scale = s };
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		private static readonly GUISkin defaultSkin = new GUISkin();
		private static GUISkin _skin = defaultSkin;
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, 1f));

		/// <summary>Null gives the default skin, as in Unity.</summary>
		public static GUISkin skin {
			get { return _skin; }
			set { _skin = value ?? defaultSkin; }
		}

		public static bool Button (Rect position, string text, GUIStyle style = null) {
			if (!(Engine.click is Vector3 c)) return false;
			float left = matrix.position.x + position.x * matrix.scale.x, top = matrix.position.y + position.y * matrix.scale.y;
			return c.x >= left && c.x < left + position.width * matrix.scale.x && c.y >= top && c.y < top + position.height * matrix.scale.y;
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Engine.labels.Add(text + " at " + (matrix.position.x + position.x * matrix.scale.x) + "," + (matrix.position.y + position.y * matrix.scale.y));
		}
	}
}
