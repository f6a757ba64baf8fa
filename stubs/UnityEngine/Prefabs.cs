// Stand-in for Unity's asset side (not rebuilt): Resources.Load reads plain JSON layouts and data
// from the Resources folder beside the program; prefabs build from their layout; sprites and
// sounds are blank placeholders named after their path. Serialized references a layout leaves
// empty bind to a descendant of the field's name (made when missing), standing for a prefab's
// wiring.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        public static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            // Unity returns null for a path with no asset, but sprites and sounds here are always
            // returned blank and named after the path's last part, whether or not any file exists.
            if (type == typeof(Sprite) || type == typeof(AudioClip))
            {
                Object blank = (Object)Activator.CreateInstance(type);
                blank.name = name;
                return blank;
            }
            // Unity loads built assets from Resources folders in the project; this stub reads only
            // a file of the same path with ".json" added, under the Resources folder beside the
            // program.
            string file = Path.Combine(Root, path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            if (type == typeof(TextAsset))
            {
                return new TextAsset(File.ReadAllText(file)) { name = name };
            }
            if (type == typeof(GameObject))
            {
                return Prefabs.Asset(path, file);
            }
            // A ScriptableObject is filled member by member from the JSON object's top-level
            // properties, not from Unity's own asset format; a property with no matching member is
            // skipped without a message.
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                so.name = name;
                using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    Prefabs.SetMember(so, p.Name, p.Value);
                }
                return so;
            }
            // Types outside these cases give null here even when the file exists, where Unity
            // would load any asset type found at the path.
            return null;
        }
    }

    internal static class Prefabs
    {
        /// <summary>
        /// One node of a layout.
        /// </summary>
        internal class Node
        {
            public string name;
            public bool active = true;
            public List<string> components = new List<string>();
            public Dictionary<string, JsonElement> fields = new Dictionary<string, JsonElement>();
            public int repeat = 1;
            public List<Node> children = new List<Node>();
        }

        private static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static void Reset() => assets.Clear();

        /// <summary>
        /// A prefab asset: an object outside every scene that remembers its layout.
        /// </summary>
        internal static GameObject Asset(string path, string file)
        {
            if (!assets.TryGetValue(path, out GameObject asset))
            {
                using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
                Node node = Parse(doc.RootElement);
                asset = new GameObject(node.name, (SceneData)null) { isPrefabAsset = true, layout = node };
                assets[path] = asset;
            }
            return asset;
        }

        private static Node Parse(JsonElement e)
        {
            Node node = new Node { name = e.GetProperty("name").GetString() };
            if (e.TryGetProperty("active", out JsonElement active))
            {
                node.active = active.GetBoolean();
            }
            if (e.TryGetProperty("repeat", out JsonElement repeat))
            {
                node.repeat = repeat.GetInt32();
            }
            if (e.TryGetProperty("components", out JsonElement comps))
            {
                node.components = comps.EnumerateArray().Select(c => c.GetString()).ToList();
            }
            if (e.TryGetProperty("fields", out JsonElement fields))
            {
                foreach (JsonProperty p in fields.EnumerateObject())
                {
                    node.fields[p.Name] = p.Value.Clone();
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                node.children = children.EnumerateArray().Select(Parse).ToList();
            }
            return node;
        }

        /// <summary>
        /// Builds a layout into a new tree, binds it, then places it under parent (or in the
        /// active scene), which wakes its active objects.
        /// </summary>
        internal static GameObject Instantiate(Node layout, Transform parent, string name)
        {
            GameObject root = Build(layout, name);
            List<Component> unbound;
            while ((unbound = EngineLoop.Walk(root).SelectMany(go => go.components).Where(c => !c.bound).ToList()).Count > 0)
            {
                unbound.ForEach(Bind);
            }
            if (parent != null)
            {
                root.transform.SetParent(parent, false);
            }
            else
            {
                root.sceneData = EngineLoop.ActiveScene;
                EngineLoop.ActiveScene.roots.Add(root);
                if (root.activeInHierarchy)
                {
                    EngineLoop.ActivationChanged(root, true);
                }
            }
            return root;
        }

        private static GameObject Build(Node node, string name)
        {
            GameObject go = new GameObject(name, (SceneData)null) { layout = node, activeSelfField = node.active };
            foreach (string typeName in node.components)
            {
                go.AttachComponent(ComponentType(typeName));
            }
            foreach (KeyValuePair<string, JsonElement> field in node.fields)
            {
                if (!go.components.Any(c => SetMember(c, field.Key, field.Value)))
                {
                    Console.WriteLine("stand-in: no component of '" + name + "' has the field '" + field.Key + "'");
                }
            }
            foreach (Node child in node.children)
            {
                for (int i = 0; i < child.repeat; i++)
                {
                    Build(child, i == 0 ? child.name : child.name + " (" + i + ")").transform.SetParent(go.transform, false);
                }
            }
            return go;
        }

        /// <summary>
        /// A type by its simple or full name, from the loaded assemblies (the game's own first).
        /// </summary>
        internal static Type FindType(string name, Func<Type, bool> match)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .OrderBy(a => a.GetName().Name == "Assembly-CSharp" ? 0 : a.GetName().Name == "UnityEngine" ? 1 : 2)
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null);
                    }
                })
                .FirstOrDefault(t => (t.Name == name || t.FullName == name) && match(t));
        }

        private static Type ComponentType(string name)
        {
            if (!types.TryGetValue(name, out Type type))
            {
                type = FindType(name, t => typeof(Component).IsAssignableFrom(t)) ?? throw new ArgumentException("stand-in: no component type named " + name);
                types[name] = type;
            }
            return type;
        }

        /// <summary>
        /// Whether a field takes part in the inspector's serialization.
        /// </summary>
        private static bool Serialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(HideInInspector)) && !f.IsDefined(typeof(NonSerializedAttribute))
                && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return f;
                }
            }
        }

        /// <summary>
        /// Fills the serialized fields still empty: references bind to the first descendant named
        /// like the field (made when missing), sprites get a blank sprite, serializable classes a
        /// fresh default and strings "".
        /// </summary>
        internal static void Bind(Component c)
        {
            if (c.bound)
            {
                return;
            }
            c.bound = true;
            foreach (FieldInfo f in Fields(c.GetType()).Where(Serialized))
            {
                if (f.GetValue(c) != null)
                {
                    continue;
                }
                Type t = f.FieldType;
                if (t == typeof(string))
                {
                    f.SetValue(c, "");
                }
                else if (t == typeof(Sprite))
                {
                    f.SetValue(c, new Sprite { name = f.Name });
                }
                else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
                {
                    GameObject target = EngineLoop.Walk(c.gameObject).Skip(1).FirstOrDefault(g => g.name == f.Name && !g.destroyed);
                    bool made = target == null;
                    target = target ?? new GameObject(f.Name, (SceneData)null);
                    f.SetValue(c, t == typeof(GameObject) ? target : target.GetComponent(t) ?? target.AddComponent(t));
                    if (made)
                    {
                        target.transform.SetParent(c.transform, false);
                    }
                }
                else if (t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
                    && t.IsDefined(typeof(SerializableAttribute)) && t.GetConstructor(Type.EmptyTypes) != null && !t.IsAbstract)
                {
                    f.SetValue(c, Activator.CreateInstance(t));
                }
            }
        }

        /// <summary>
        /// Sets a field or settable property of that name from a JSON value; false when the target
        /// has none.
        /// </summary>
        internal static bool SetMember(object target, string name, JsonElement value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, Convert(value, f.FieldType));
                    return true;
                }
                PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(value, p.PropertyType));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// What the layouts hold: numbers, text, sprite names, prefab paths and sizes.
        /// </summary>
        internal static object Convert(JsonElement e, Type type)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Number:
                    return System.Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
                case JsonValueKind.String:
                    string s = e.GetString();
                    if (type == typeof(Sprite))
                    {
                        return Resources.Load(s, type);
                    }
                    if (type == typeof(GameObject))
                    {
                        return Resources.Load<GameObject>(s) ?? throw new ArgumentException("stand-in: no prefab " + s);
                    }
                    return s;
                case JsonValueKind.Array when type == typeof(Vector2):
                    return new Vector2(e[0].GetSingle(), e[1].GetSingle());
                default:
                    throw new ArgumentException("stand-in: cannot read " + e + " as " + type.Name);
            }
        }
    }
}
