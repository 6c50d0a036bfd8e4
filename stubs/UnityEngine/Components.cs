// Part of the plain stand-in for the Unity engine: physics, animation, sound, camera and 2D assets.
using System;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
		public Vector2 velocity;
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		/// <summary>Set by the host: the length of the clip that plays, in seconds.</summary>
		public float clipLength = 1f;
		float startTime = -1f;
		readonly System.Collections.Generic.Dictionary<string, int> integers = new System.Collections.Generic.Dictionary<string, int>();

		void Update() { if (startTime < 0) startTime = Time.time; }
		public void SetInteger(string name, int value) { integers[name] = value; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
			new AnimatorStateInfo { normalizedTime = startTime < 0 ? 0 : (Time.time - startTime) / clipLength };
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip?.name);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class ParticleSystem : Component
	{
		public float time;
		public void Simulate(float t) { time += t; }
	}

	/// <summary>An orthographic camera, looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Renderer : Component
	{
		public Bounds bounds => new Bounds(transform.position, transform.localScale);
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true, blocksRaycasts = true;
	}

	public class Canvas : Behaviour { }

	public class CanvasRenderer : Component
	{
		public Color color = Color.white;
		public void SetColor(Color c) { color = c; }
	}

	public class Font : Object { }

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
				throw new ArgumentException("Could not create sprite: the rect lies outside the texture");
			return new Sprite { texture = texture };
		}
	}

	public enum TextureWrapMode { Repeat, Clamp }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	/// <summary>Holds its pixels as colours, row by row from the bottom.</summary>
	public class Texture2D : Object
	{
		Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }
		public TextureWrapMode wrapMode;

		public Texture2D(int width, int height) { Resize(width, height); }
		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			return true;
		}
		public Color[] GetPixels() => (Color[])pixels.Clone();
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != pixels.Length) throw new ArgumentException("SetPixels: the array size does not match the texture");
			colors.CopyTo(pixels, 0);
		}
		public void Apply() { }

		internal void LoadImage(byte[] data)
		{
			var image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			Resize(image.Width, image.Height);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					int i = ((height - 1 - y) * width + x) * 4;
					pixels[y * width + x] = new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f);
				}
		}
	}
}
