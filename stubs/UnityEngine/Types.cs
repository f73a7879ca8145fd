// Stand-in for Unity 4's value types, assets and small components, plain: vectors, rects, colours, random
// numbers; art, fonts and sounds as blank placeholders; sounds, particles and vibration reported.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	} // struct Vector2

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	} // struct Vector3

	public struct Quaternion
	{
	} // struct Quaternion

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

		public float xMax { get { return x + width; } }

		public float yMax { get { return y + height; } }

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < xMax && point.y >= y && point.y < yMax;
		}
	} // struct Rect

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	} // struct Color

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	} // class Mathf

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	} // class Random

	public class Font : Object
	{
	} // class Font

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	} // class Texture2D

	public class AudioClip : Object
	{
	} // class AudioClip

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			Engine.Report("sound " + clip.name);
		}

		public void Stop()
		{
			Engine.Report("sound stopped " + clip.name);
		}
	} // class AudioSource

	public class Renderer : Component
	{
		public int sortingOrder;
	} // class Renderer

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Engine.Report("particles");
		}
	} // class ParticleSystem

	public static class Handheld
	{
		public static void Vibrate()
		{
			Engine.Report("vibration");
		}
	} // class Handheld

	// An orthographic camera 10 units high.
	public class Camera : Component
	{
		public static Camera main { get { return Engine.Components<Camera>().FirstOrDefault(); } }

		public Vector3 WorldToViewportPoint(Vector3 point)
		{
			var p = transform.position;
			return new Vector3((point.x - p.x) / (10f * Screen.width / Screen.height) + 0.5f, (point.y - p.y) / 10f + 0.5f, point.z - p.z);
		}
	} // class Camera
} // namespace UnityEngine
