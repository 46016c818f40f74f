// Stand-in for the Unity engine, which can't be had here: immediate GUI with a draw list, shown things, sound and effects (no renderer, no sound output).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public struct Draw
		{
			public string kind;
			public Rect rect;
			public string text;
			public string image;
		}

		internal static List<Draw> draws = new List<Draw>();
		static bool tapUsed;
		public static int depth;
		/// <summary>
		/// The stub records rects as given and never applies depth or matrix, not even when it
		/// hit-tests a tap, whereas Unity transforms GUI drawing and input by GUI.matrix.
		/// </summary>
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void BeginFrame()
		{
			draws.Clear();
			tapUsed = false;
		}

		// image: the style's background, which is how the scripts show pictures.
		static void Add(string kind, Rect rect, string text, GUIStyle style = null)
		{
			Texture2D background = style != null ? style.normal.background : null;
			draws.Add(new Draw { kind = kind, rect = rect, text = text ?? "", image = background != null ? background.name : null });
		}

		static bool Tapped(Rect rect)
		{
			return Host.tap.HasValue && rect.Contains(Host.tap.Value);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Add("Label", position, text, style);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Add("Box", position, text, style);
		}

		public static void Box(Rect position, GUIContent content, GUIStyle style)
		{
			Add("Box", position, content != null ? content.text : "", style);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Add("Button", position, text, style);
			if (tapUsed || !Tapped(position))
				return false;
			tapUsed = true;
			return true;
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			return Button(position, content != null ? content.text : "", style);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Add("DrawTexture", position, image != null ? image.name : "");
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			if (Tapped(position) && position.width > 0f)
			{
				value = leftValue + (Host.tap.Value.x - position.x) / position.width * (rightValue - leftValue);
				value = Math.Max(Math.Min(leftValue, rightValue), Math.Min(Math.Max(leftValue, rightValue), value));
			}
			Add("HorizontalSlider", position, value.ToString("0.###", CultureInfo.InvariantCulture));
			return value;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public TextAnchor alignment;
		public RectOffset padding = new RectOffset();
		public RectOffset overflow = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();
	}

	[Serializable]
	public class GUIContent
	{
		public string text = "";
		public Texture image;

		public GUIContent()
		{
		}

		public GUIContent(string text, Texture image)
		{
			this.text = text;
			this.image = image;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public int fontSize;
		Material mat;

		public Material material
		{
			get { return mat ?? (mat = new Material((Shader)null)); }
			set { mat = value; }
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public float characterSize = 1f;
		public int fontSize;
		public bool richText = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true;
		public bool receiveShadows = true;
		Material mat;

		// Reading material gives the renderer its own copy, as the engine does.
		public Material material
		{
			get
			{
				if (mat == null || mat.owner != this)
				{
					mat = mat == null ? new Material((Shader)null) : new Material(mat) { name = mat.name + " (Instance)" };
					mat.owner = this;
				}
				return mat;
			}
			set { mat = value; }
		}

		public Bounds bounds
		{
			get
			{
				MeshFilter filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
				if (filter == null || filter.mesh == null)
					return new Bounds(transform.position, Vector3.zero);
				Bounds b = filter.mesh.bounds;
				// Only the transform's position is added, so rotation and scale are ignored,
				// unlike Unity, whose bounds enclose the transformed mesh in world space.
				return new Bounds(b.center + transform.position, b.size);
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		Vector2[] uvs = new Vector2[0];
		int[] tris = new int[0];
		public Bounds bounds;

		public Vector3[] vertices
		{
			get { return (Vector3[])verts.Clone(); }
			set { verts = (Vector3[])value.Clone(); RecalculateBounds(); }
		}

		public Vector2[] uv
		{
			get { return (Vector2[])uvs.Clone(); }
			set { uvs = (Vector2[])value.Clone(); }
		}

		public int[] triangles
		{
			get { return (int[])tris.Clone(); }
			set { tris = (int[])value.Clone(); }
		}

		public void Clear()
		{
			verts = new Vector3[0];
			uvs = new Vector2[0];
			tris = new int[0];
			RecalculateBounds();
		}

		public void RecalculateBounds()
		{
			if (verts.Length == 0)
			{
				bounds = new Bounds(Vector3.zero, Vector3.zero);
				return;
			}
			Vector3 min = verts[0], max = verts[0];
			foreach (Vector3 v in verts)
			{
				min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
				max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
			}
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}

		public void RecalculateNormals()
		{
		}
	}

	public class Shader : Object
	{
		public static void WarmupAllShaders()
		{
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		internal Renderer owner;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			name = source.name;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			name = "";
		}

		/// <summary>
		/// ReadPixels and Apply do nothing in this stub, so the texture holds no pixels, whereas
		/// Unity copies the screen rectangle into it.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}
	}

	public class RenderTexture : Texture
	{
	}

	public class Font : Object
	{
		public Font()
		{
			name = "";
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Scene.Live<Camera>())
					if (c.enabled && c.CompareTag("MainCamera"))
						return c;
				return null;
			}
		}

		// A plain pinhole: the camera looks down its local z, fieldOfView is vertical.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float f = Screen.height * 0.5f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float z = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
			return new Vector3(Screen.width * 0.5f + p.x / z * f, Screen.height * 0.5f + p.y / z * f, p.z);
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object
	{
		float len;

		public float length
		{
			get { return len; }
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, len = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		bool playing;
		float started;

		public bool isPlaying
		{
			// Whether the clip has ended is judged by Time.time alone, so pitch has no effect,
			// unlike Unity, where pitch sets the playback rate.
			get { return playing && clip != null && (loop || Time.time - started < clip.length); }
		}

		public void Play()
		{
			playing = true;
			started = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Animation : Behaviour
	{
		internal string playing;

		public bool Play()
		{
			playing = "";
			return true;
		}

		/// <summary>
		/// Any name is accepted, unlike Unity, which returns false when the animation cannot be
		/// played.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void Stop()
		{
			playing = null;
		}

		public void Stop(string name)
		{
			if (playing == name)
				playing = null;
		}
	}

	public class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
