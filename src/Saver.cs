using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// Saved data in plain "key=value" lines. Key data (the nickname "name", the tutorial marks such as
/// "1tut") is kept in saves.txt in the working folder; level data is read from levels.txt, shipped
/// beside the build, keyed "section.key".
/// </summary>
public class Saver 
{
	private const string keyFile = "saves.txt";
	private static Saver saver;
	private Dictionary<string, string> keyData = load (keyFile);
	private Dictionary<string, string> levelData = load (Path.Combine (System.AppContext.BaseDirectory, "levels.txt"));

	public static Saver getSaver()
	{
		if (saver == null)
		{
			saver = new Saver ();
		}
		return saver;
	}

	public string getKeyData(string key)
	{
		return find (keyData, key);
	}

	public void putKeyData(string key, string value)
	{
		keyData [key] = value;
		File.WriteAllLines (keyFile, keyData.Select (pair => pair.Key + "=" + pair.Value));
	}

	public string getLevelData(string section, string key)
	{
		return find (levelData, section + "." + key);
	}

	// string.Empty where there is no such key
	private static string find(Dictionary<string, string> data, string key)
	{
		string value;
		return data.TryGetValue (key, out value) ? value : string.Empty;
	}

	private static Dictionary<string, string> load(string path)
	{
		Dictionary<string, string> data = new Dictionary<string, string> ();
		if (File.Exists (path))
		{
			foreach (string line in File.ReadAllLines (path))
			{
				int split = line.IndexOf ('=');
				if (split > 0)
				{
					data [line.Substring (0, split)] = line.Substring (split + 1);
				}
			}
		}
		return data;
	}
}
