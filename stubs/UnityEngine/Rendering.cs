// A stand-in for the Unity engine: renderers, particles, the camera, the animator, sprites, textures, Resources and GUIText.
using System;
using System.IO;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	// An orthographic camera looking along +z: its position is the centre of the screen,
	// the screen's (0, 0) is its bottom-left corner.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			float halfHeight = orthographicSize;
			float halfWidth = orthographicSize * aspect;
			float sx = ((position.x - eye.x) / halfWidth + 1f) * 0.5f * Screen.width;
			float sy = ((position.y - eye.y) / halfHeight + 1f) * 0.5f * Screen.height;
			return new Vector3(sx, sy, position.z - eye.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			float halfHeight = orthographicSize;
			float halfWidth = orthographicSize * aspect;
			float wx = eye.x + (position.x / Screen.width * 2f - 1f) * halfWidth;
			float wy = eye.y + (position.y / Screen.height * 2f - 1f) * halfHeight;
			return new Vector3(wx, wy, eye.z + position.z);
		}
	}

	// Bool parameters only. The arrays are replaced, never changed in place, so that a copy
	// made by Instantiate keeps its own parameters.
	public class Animator : Behaviour
	{
		string[] boolNames = new string[0];
		bool[] boolValues = new bool[0];

		public void SetBool(string name, bool value)
		{
			int i = Array.IndexOf(boolNames, name);
			bool[] values;
			if (i < 0) {
				string[] names = new string[boolNames.Length + 1];
				Array.Copy(boolNames, names, boolNames.Length);
				i = boolNames.Length;
				names[i] = name;
				values = new bool[names.Length];
				Array.Copy(boolValues, values, boolValues.Length);
				boolNames = names;
			} else {
				values = (bool[])boolValues.Clone();
			}
			values[i] = value;
			boolValues = values;
		}

		public bool GetBool(string name)
		{
			int i = Array.IndexOf(boolNames, name);
			return i >= 0 && boolValues[i];
		}
	}

	public class Texture2D : Object
	{
		int m_Width;
		int m_Height;

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
	}

	public class Sprite : Object
	{
		Sprite()
		{
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if ((object)texture == null)
				throw new NullReferenceException("Sprite.Create: the texture is null.");
			Sprite sprite = new Sprite();
			sprite.name = texture.name;
			return sprite;
		}
	}

	// Loads the PNG files copied next to the program under Resources/, as textures.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] head = new byte[24];
			using (FileStream stream = File.OpenRead(file)) {
				int read = 0;
				while (read < head.Length) {
					int n = stream.Read(head, read, head.Length - read);
					if (n <= 0)
						break;
					read += n;
				}
				if (read < head.Length)
					return null;
			}
			// The signature, then the IHDR chunk: length, "IHDR", width, height (big-endian).
			if (head[0] != 0x89 || head[1] != (byte)'P' || head[2] != (byte)'N' || head[3] != (byte)'G')
				return null;
			if (head[12] != (byte)'I' || head[13] != (byte)'H' || head[14] != (byte)'D' || head[15] != (byte)'R')
				return null;
			int width = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
			int height = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
			Texture2D texture = new Texture2D(width, height);
			texture.name = Path.GetFileName(path);
			return texture;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
	}
}
