// Stand-in for Unity's engine API: Resources (reads src/Assets/Resources), TextAsset and the load requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static string folder;

        public static string ResourcesFolder { get { return folder ?? (folder = Locate()); } set { folder = value; cache.Clear(); } }
        internal static string AssetsFolder { get { return ResourcesFolder == null ? null : Path.GetDirectoryName(ResourcesFolder); } }

        static string Locate()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    var candidate = Path.Combine(d.FullName, "src", "Assets", "Resources");
                    if (Directory.Exists(candidate)) return candidate;
                }
            return null;
        }

        static string FindTextFile(string path)
        {
            var full = ResourcesFolder == null ? null : Path.Combine(ResourcesFolder, path);
            var dir = full == null ? null : Path.GetDirectoryName(full);
            if (dir == null || !Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").Where(f => new[] { ".txt", ".json", ".xml", ".bytes", ".csv" }.Contains(Path.GetExtension(f))).OrderBy(f => f).FirstOrDefault();
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            var file = FindTextFile(path);
            if (type == typeof(Object)) type = file != null ? typeof(TextAsset) : typeof(GameObject);
            if (cache.TryGetValue((path, type), out var hit) && hit) return hit;
            return cache[(path, type)] = Create(path, type, file);
        }

        static Object Create(string path, Type type, string file)
        {
            var name = Path.GetFileName(path);
            if (type == typeof(TextAsset)) return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = name };
            if (type == typeof(GameObject)) return GameObject.CreateAsset(path);
            // Any Texture or Sprite request gets a blank 2x2 texture even when no asset exists at
            // the path, whereas Unity's Resources.Load returns null for a missing asset.
            if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2) { name = name }, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        /// <summary>
        /// The asset is loaded at once, so the request is already done when it is returned, unlike
        /// Unity, which loads in the background.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(Load(path)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest(Load<T>(path)); }
        internal static void Reset() { cache.Clear(); }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) { this.asset = asset; }
        public Object asset { get; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text.TrimStart('\uFEFF'); }
        public string text { get; }
        public override string ToString() { return text; }
    }
}
