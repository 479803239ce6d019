// Stands in for the Unity engine: Resources.Load over the plain JSON files copied to
// Resources/ beside the program. A JSON file fills the asset's serialized fields, a reference to
// another asset is its path (or the asset itself, inline); art and sound are blank placeholders
// named by their path, and a prefab is a blank one with its component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public static class Resources
    {
        private static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            // The cache is keyed by path alone, so loading a path again with another type returns
            // the first object, which is null through Load<T> when the types differ; Unity returns
            // the asset of the requested type.
            if (loaded.TryGetValue(path, out Object asset))
                return asset;
            string file = Path.Combine(root, path);
            if (type == typeof(TextAsset) && File.Exists(file + ".json"))
                asset = new TextAsset { text = File.ReadAllText(file + ".json") };
            else if (File.Exists(file + ".json"))
            {
                asset = (Object)Serialization.Create(type);
                loaded[path] = asset;
                Fill(asset, JsonDocument.Parse(File.ReadAllText(file + ".json")).RootElement);
            }
            else if (typeof(Component).IsAssignableFrom(type))
                asset = Prefab(type, path);
            else if (!typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(TextAsset))
                asset = (Object)Serialization.Create(type);
            if (asset == null)
                return null;
            asset.name = path;
            loaded[path] = asset;
            if (asset is ScriptableObject)
                Engine.Awaken(asset);
            return asset;
        }

        private static Component Prefab(Type type, string path)
        {
            GameObject prefab = new GameObject(path);
            prefab.SetActive(false);
            Engine.roots.Remove(prefab);
            Component component = prefab.AddComponent(type);
            foreach (FieldInfo field in Serialization.Fields(type).Where(f => typeof(Component).IsAssignableFrom(f.FieldType)))
                field.SetValue(component, prefab.AddComponent(field.FieldType));
            return component;
        }

        private static void Fill(object target, JsonElement json)
        {
            foreach (JsonProperty property in json.EnumerateObject())
            {
                if (property.Name == "name" && target is Object obj)
                    obj.name = property.Value.GetString();
                FieldInfo field = Serialization.Fields(target.GetType()).FirstOrDefault(f => f.Name == property.Name);
                field?.SetValue(target, Read(property.Value, field.FieldType));
            }
        }

        private static object Read(JsonElement json, Type type)
        {
            if (json.ValueKind == JsonValueKind.Null)
                return null;
            if (typeof(Object).IsAssignableFrom(type) && json.ValueKind == JsonValueKind.String)
                return Load(json.GetString(), type);
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (JsonElement item in json.EnumerateArray())
                    list.Add(Read(item, element));
                if (!type.IsArray)
                    return list;
                Array array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (type.IsClass && type != typeof(string))
            {
                object obj = Serialization.Create(type);
                Fill(obj, json);
                if (obj is ScriptableObject)
                    Engine.Awaken((Object)obj);
                return obj;
            }
            return json.Deserialize(type, options);
        }
    }
}
