// A stand-in for the Unity engine: saved preferences, the screen, the device, quality settings and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	// Kept in PlayerPrefs.txt next to the program, one entry a line: kind (i, f, s), a tab,
	// the key, a tab, the value; backslashes, tabs and line breaks escaped. Read on first use,
	// written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		static string FilePath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
					s_Values = Read();
				return s_Values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static string GetString(string key) { return GetString(key, ""); }

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			if (Values.TryGetValue(key, out value) && value is int)
				return (int)value;
			return defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			if (Values.TryGetValue(key, out value) && value is float)
				return (float)value;
			return defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			if (Values.TryGetValue(key, out value) && value is string)
				return (string)value;
			return defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			Write();
		}

		static Dictionary<string, object> Read()
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return values;
			foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string text = Unescape(parts[2]);
				if (parts[0] == "i") {
					int i;
					if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
						values[key] = i;
				} else if (parts[0] == "f") {
					float f;
					if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
						values[key] = f;
				} else if (parts[0] == "s") {
					values[key] = text;
				}
			}
			return values;
		}

		static void Write()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> entry in s_Values) {
				string kind;
				string value;
				if (entry.Value is int) {
					kind = "i";
					value = ((int)entry.Value).ToString(CultureInfo.InvariantCulture);
				} else if (entry.Value is float) {
					kind = "f";
					value = ((float)entry.Value).ToString("R", CultureInfo.InvariantCulture);
				} else {
					kind = "s";
					value = (string)entry.Value;
				}
				text.Append(kind).Append('\t').Append(Escape(entry.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, text.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			StringBuilder text = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					i++;
					char e = s[i];
					text.Append(e == 't' ? '\t' : e == 'r' ? '\r' : e == 'n' ? '\n' : e);
				} else {
					text.Append(c);
				}
			}
			return text.ToString();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 here, unlike Unity, which reports the current window or
		/// display resolution.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Always "PC" here, whereas Unity reports the real device's model.
		/// </summary>
		public static string deviceModel { get { return "PC"; } }
	}

	public static class QualitySettings
	{
		static int s_VSyncCount = 1;

		/// <summary>
		/// The value is only stored here and has no effect on frames, unlike Unity, where it sets
		/// how many vertical blanks to wait between frames.
		/// </summary>
		public static int vSyncCount
		{
			get { return s_VSyncCount; }
			set { s_VSyncCount = value; }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message == null ? "Null" : message.ToString());
		}
	}
}
