// Replacement for PreviewLabs' PlayerPrefs (a Unity asset that can't be had here): typed values kept in memory,
// read from PlayerPrefs.txt in Application.persistentDataPath at first use and written back on Flush.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, object> values;
		static string loadedFrom;

		// One line a key: key, type and value separated by tabs.
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == Application.persistentDataPath) return values;
				values = new Dictionary<string, object>();
				loadedFrom = Application.persistentDataPath;
				string path = Path.Combine(loadedFrom, FileName);
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string[] part = line.Split('\t');
						if (part.Length == 3) values[part[0]] = Parse(part[1], part[2]);
					}
				return values;
			}
		}

		static object Parse(string type, string text)
		{
			switch (type)
			{
			case "int":
				return int.Parse(text, CultureInfo.InvariantCulture);
			case "float":
				return float.Parse(text, CultureInfo.InvariantCulture);
			case "bool":
				return bool.Parse(text);
			default:
				return text;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			return Values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }

		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }

		public static bool GetBool(string key, bool defaultValue = false) { return Get(key, defaultValue); }

		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void SetBool(string key, bool value) { Values[key] = value; }

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Flush()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : pair.Value is bool ? "bool" : "string";
				lines.Add(pair.Key + "\t" + type + "\t" + System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			Directory.CreateDirectory(loadedFrom);
			File.WriteAllLines(Path.Combine(loadedFrom, FileName), lines);
		}
	}
}
