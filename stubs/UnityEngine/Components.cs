// Stand-in for Unity's built-in components and art (renderers, materials, textures, camera, colliders,
// animation and audio) as src/ calls them. Rendering is not rebuilt: ReadPixels gives a blank picture.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		Material[] mMaterials = { new Material("Default-Diffuse") };

		/// <summary>
		/// Both properties give the one shared Material in this stub, whereas in Unity reading
		/// material first gives the renderer its own copy.
		/// </summary>
		public Material material { get { return mMaterials[0]; } set { mMaterials[0] = value; } }
		public Material sharedMaterial { get { return mMaterials[0]; } set { mMaterials[0] = value; } }
		public Material[] materials { get { return (Material[])mMaterials.Clone(); } }
		public Material[] sharedMaterials { get { return (Material[])mMaterials.Clone(); } set { mMaterials = (Material[])value.Clone(); } }
		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TranslateScale(transform.position, transform.localScale); } }
	}

	public sealed class MeshRenderer : Renderer
	{
	}

	public sealed class MeshFilter : Component
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Matrix4x4> matrices = new Dictionary<string, Matrix4x4>();

		public Material (string name) { this.name = name; }
		public void SetMatrix (string propertyName, Matrix4x4 matrix) { matrices[propertyName] = matrix; }
		public Matrix4x4 GetMatrix (string propertyName) { Matrix4x4 m; matrices.TryGetValue(propertyName, out m); return m; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { RGB24 = 3 }

	public sealed class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; name = ""; }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this(width, height) {}

		/// <summary>
		/// Only renames the texture; unlike Unity, no pixels are read, so EncodeToPNG always writes
		/// a white picture.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY, bool recalculateMipMaps = true) { name = "screen " + width + "x" + height + " at frame " + Time.frameCount; }
		public void Apply () {}

		// The blank picture as a PNG: white RGB rows, deflated, in IHDR, IDAT and IEND chunks.
		public byte[] EncodeToPNG ()
		{
			MemoryStream rows = new MemoryStream();
			using (ZLibStream z = new ZLibStream(rows, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int i = 1; i < row.Length; i++) row[i] = 255;
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)width);
			BigEndian(header, 4, (uint)height);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", rows.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk (Stream png, string type, byte[] data)
		{
			byte[] chunk = new byte[data.Length + 12];
			BigEndian(chunk, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) chunk[4 + i] = (byte)type[i];
			data.CopyTo(chunk, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < chunk.Length - 4; i++)
			{
				crc ^= chunk[i];
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
			}
			BigEndian(chunk, chunk.Length - 4, ~crc);
			png.Write(chunk, 0, chunk.Length);
		}

		static void BigEndian (byte[] b, int at, uint v)
		{
			for (int i = 0; i < 4; i++) b[at + i] = (byte)(v >> (24 - 8 * i));
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed, settable values in this stub, while Unity reports the real screen size,
		/// read-only.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && go.activeInHierarchy && camera && camera.enabled) return camera;
				}
				return null;
			}
		}

		public Matrix4x4 projectionMatrix { get { return Matrix4x4.Perspective(fieldOfView, (float)Screen.width / Screen.height, nearClipPlane, farClipPlane); } }
		// Camera space looks down -z.
		public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.TranslateScale(Vector3.zero, new Vector3(1, 1, -1)) * Matrix4x4.TranslateScale(Vector3.zero - transform.position, Vector3.one); } }

		// From the camera through a pixel of the screen (origin at the bottom left), along world +z: the
		// projection above, undone.
		public Ray ScreenPointToRay (Vector3 position)
		{
			Matrix4x4 p = projectionMatrix;
			return new Ray(transform.position, new Vector3((2 * position.x / Screen.width - 1) / p[0, 0], (2 * position.y / Screen.height - 1) / p[1, 1], 1));
		}
	}

	public static class GL
	{
		/// <summary>
		/// Returns the matrix unchanged, where Unity adjusts it for the graphics API.
		/// </summary>
		public static Matrix4x4 GetGPUProjectionMatrix (Matrix4x4 proj, bool renderIntoTexture) { return proj; }
	}

	// A box of the object's scale around its position.
	public sealed class Collider : Behaviour
	{
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		/// <summary>
		/// The direction is kept as given, while Unity's Ray normalizes it, so Raycast distances
		/// here are in units of this direction's length.
		/// </summary>
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// True when the ray passes through an enabled Collider of an active object (slab test on its box).
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Engine.objects)
			{
				Collider c = go.GetComponent<Collider>();
				if (!c || !c.enabled || !go.activeInHierarchy) continue;
				float near = 0, far = float.MaxValue;
				Vector3 p = go.transform.position, s = go.transform.localScale;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				// Boxes here ignore rotation and mesh shape, unlike Unity's colliders.
				float[] lo = { p.x - s.x / 2, p.y - s.y / 2, p.z - s.z / 2 }, hi = { p.x + s.x / 2, p.y + s.y / 2, p.z + s.z / 2 };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	// Plays the clips the scene gives it; each is playing until its length has passed.
	public sealed class Animation : Behaviour
	{
		public readonly Dictionary<string, float> clips = new Dictionary<string, float>();
		public string current;
		float end;

		public bool isPlaying { get { return current != null && Time.time < end; } }

		public bool Play (string clip)
		{
			float length;
			if (!clips.TryGetValue(clip, out length)) { Debug.Log("The animation state " + clip + " could not be played because it couldn't be found!"); return false; }
			if (clip != current && gameObject.activeInHierarchy) Engine.Show(name + " plays " + clip);
			current = clip;
			end = Time.time + length;
			return true;
		}
	}

	public sealed class AudioClip : Object
	{
		public readonly float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end;

		public bool isPlaying { get { return Time.time < end; } }

		public void Play () { PlayOneShot(clip); }

		public void PlayOneShot (AudioClip clip)
		{
			Engine.Show(name + " sounds " + clip);
			end = Math.Max(end, Time.time + clip.length);
		}

		public void Stop ()
		{
			if (isPlaying) Engine.Show(name + " sound stopped");
			end = 0;
		}
	}
}
