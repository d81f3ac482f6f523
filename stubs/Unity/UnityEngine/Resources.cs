// Stands in for UnityEngine.Resources: prefabs the host registered, data files from the Resources folder, blank art placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, Object> mLoaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject prefab = UnityStandIn.Prefab(path);
			if (prefab != null)
			{
				return systemTypeInstance.IsInstanceOfType(prefab) ? prefab : null;
			}
			string key = path + "|" + systemTypeInstance.FullName;
			Object loaded;
			if (mLoaded.TryGetValue(key, out loaded))
			{
				return loaded;
			}
			loaded = null;
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path);
				if (file != null)
				{
					loaded = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
				}
			}
			if (loaded == null)
			{
				// When no prefab or data file matches, this stub makes a blank placeholder of the
				// guessed kind, so a missing texture, material or sound still loads, unlike Unity,
				// which returns null for a path with no asset.
				Type kind = ArtKind(path, systemTypeInstance);
				if (kind != null)
				{
					loaded = Placeholder(kind, path);
				}
			}
			if (loaded != null)
			{
				mLoaded[key] = loaded;
			}
			return loaded;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Nothing is unloaded here and mLoaded keeps every cached object, unlike Unity, which
			// frees assets that nothing references.
			return new AsyncOperation();
		}

		private static string FindFile(string path)
		{
			string[] parts = path.Split('/');
			string folder = UnityStandIn.ResourcesFolder;
			for (int i = 0; i < parts.Length - 1; i++)
			{
				folder = FindEntry(Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0], parts[i], false);
				if (folder == null)
				{
					return null;
				}
			}
			return FindEntry(Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0], parts[parts.Length - 1], true);
		}

		private static string FindEntry(string[] entries, string name, bool withoutExtension)
		{
			Array.Sort(entries, StringComparer.Ordinal);
			foreach (string entry in entries)
			{
				string entryName = withoutExtension ? Path.GetFileNameWithoutExtension(entry) : Path.GetFileName(entry);
				if (string.Equals(entryName, name, StringComparison.OrdinalIgnoreCase) && !entry.EndsWith(".meta"))
				{
					return entry;
				}
			}
			return null;
		}

		private static Type ArtKind(string path, Type asked)
		{
			if (asked == typeof(Texture))
			{
				return typeof(Texture2D);
			}
			if (asked != typeof(Object) && asked != typeof(GameObject) && asked != typeof(TextAsset) && !typeof(Component).IsAssignableFrom(asked))
			{
				return asked;
			}
			string folders = path.LastIndexOf('/') < 0 ? "" : path.Substring(0, path.LastIndexOf('/')).ToLowerInvariant();
			Type kind = null;
			if (folders.Contains("effect") || (folders.Contains("audio") && folders.Contains("prefab")))
			{
				kind = typeof(GameObject);
			}
			else if (folders.Contains("audio") || folders.Contains("sound"))
			{
				kind = typeof(AudioClip);
			}
			else if (folders.Contains("material"))
			{
				kind = typeof(Material);
			}
			else if (folders.Contains("texture"))
			{
				kind = typeof(Texture2D);
			}
			return kind != null && asked.IsAssignableFrom(kind) ? kind : null;
		}

		private static Object Placeholder(Type kind, string path)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Object placeholder;
			if (kind == typeof(GameObject))
			{
				placeholder = UnityStandIn.CreatePrefab(name);
			}
			else if (kind == typeof(Texture2D))
			{
				placeholder = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				placeholder.name = name;
			}
			else
			{
				placeholder = (Object)Activator.CreateInstance(kind, true);
				placeholder.name = name;
			}
			return placeholder;
		}
	}
}
