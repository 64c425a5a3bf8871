// Stand-in for the Unity engine (not Unity itself): shipped text files and the save folder.
// UNITY_RESOURCES_PATH points Resources at another folder (default: Resources beside the program);
// UNITY_PERSISTENT_DATA_PATH points the save folder elsewhere (default: the working folder).
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Loads the text file named path, whatever its extension; null when there is none.
        public static T Load<T>(string path) where T : Object
        {
            string folder = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH")
                ?? Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*") : new string[0];
            return files.Length == 0 ? null : new TextAsset { name = path, text = File.ReadAllText(files[0]) } as T;
        }
    }

    public static class Application
    {
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory();
    }
}
