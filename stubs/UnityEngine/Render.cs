// Stand-in for the engine's rendering and audio (UnityEngine), headless: renderers keep colour, material, sorting and
// bounds from sprite size and scale; textures keep their size; an AudioSource plays a clip for its length and prints it.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { color = source.color; name = source.name; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Pixels are dropped and Apply does nothing here, unlike Unity, which stores each pixel
		/// and uploads them on Apply.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }

		/// <summary>Takes the size from a PNG header; the picture itself is not kept.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		/// <summary>Local bounds in world units, centred on the pivot.</summary>
		public Bounds bounds { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
			Vector3 centre = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0);
			return new Sprite { bounds = new Bounds(centre, size), name = texture != null ? texture.name : "" };
		}
	}

	public class Renderer : Component
	{
		Material mat = new Material();
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingLayerID;
		public int sortingOrder;

		public Material material { get { return mat; } set { mat = value; } }

		/// <summary>Local size before scale: a unit square unless a sprite gives one.</summary>
		protected virtual Bounds localBounds { get { return new Bounds(Vector3.zero, new Vector3(1, 1, 0)); } }

		public Bounds bounds
		{
			get
			{
				Bounds b = localBounds;
				Vector3 s = transform.lossyScale;
				// The size here takes scale but not rotation, unlike Unity, whose world bounds
				// grow to enclose a rotated renderer.
				return new Bounds(transform.TransformPoint(b.center), new Vector3(Math.Abs(b.size.x * s.x), Math.Abs(b.size.y * s.y), 0));
			}
		}

		void OnCloned(Component from) { mat = new Material(((Renderer)from).mat); }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		protected override Bounds localBounds { get { return sprite != null ? sprite.bounds : new Bounds(Vector3.zero, Vector3.zero); } }
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 5;
	}

	public enum TextAnchor { MiddleCenter }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float playingUntil = -1, startAt;

		public bool isPlaying { get { return playingUntil >= 0 && (loop || Time.realtimeSinceStartup < playingUntil); } }

		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay)
		{
			startAt = Time.realtimeSinceStartup + delay;
			playingUntil = startAt + (clip != null ? clip.length : 1);
			Engine.Log("[sound] " + name + (clip != null ? " " + clip.name : "") + " volume " + volume.ToString("0.##") + (delay > 0 ? " after " + delay.ToString("0.##") + " s" : "") + (loop ? " loop" : ""));
		}
		public void Stop() { playingUntil = -1; }
		/// <summary>
		/// Pause stops outright here, unlike Unity, where UnPause resumes the clip from where it
		/// paused.
		/// </summary>
		public void Pause() { Stop(); }
	}
}
