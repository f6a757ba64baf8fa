// Stand-in for the player's screen and fingers (Unity is not rebuilt): reads typed commands and
// turns them into taps (method calls), waits (frames), key presses, drags, typing into an input
// field, and a print of what the screen shows. After each command one frame runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class PlayerConsole
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// The object whose active descendants `show` prints.
        /// </summary>
        public static Func<Transform> UiRoot = () => null;

        /// <summary>
        /// Reads commands until the input ends or `quit`.
        /// </summary>
        public static void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (!Execute(line))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Runs one command line; false after `quit`.
        /// </summary>
        public static bool Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                return true;
            }
            Console.WriteLine("> " + line);
            List<string> words = Split(line);
            string command = words[0];
            List<string> args = words.Skip(1).ToList();
            try
            {
                switch (command)
                {
                    case "call":
                        Call(args[0], args.Skip(1).ToList());
                        break;
                    case "get":
                        Print(Resolve(args[0]));
                        break;
                    case "show":
                        Show();
                        break;
                    case "wait":
                        EngineLoop.Run(float.Parse(args[0], CultureInfo.InvariantCulture));
                        return true;
                    case "key":
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), args[0], true));
                        break;
                    case "drag":
                        Input.HoldMouse(0, true, float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture));
                        EngineLoop.Run(float.Parse(args[2], CultureInfo.InvariantCulture));
                        Input.HoldMouse(0, false);
                        break;
                    case "type":
                        Type(args[0], args.Count > 1 ? args[1] : "");
                        break;
                    case "quit":
                        EngineLoop.Broadcast("OnApplicationFocus", false);
                        EngineLoop.Broadcast("OnApplicationQuit");
                        PlayerPrefs.Save();
                        return false;
                    default:
                        Console.WriteLine("unknown command: " + command);
                        return true;
                }
            }
            catch (Exception e)
            {
                e = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                if (e is ConsoleError)
                {
                    Console.WriteLine(e.Message);
                }
                else
                {
                    Debug.LogException(e);
                }
            }
            EngineLoop.Frame();
            return true;
        }

        private class ConsoleError : Exception
        {
            public ConsoleError(string message) : base(message)
            {
            }
        }

        private static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = new StringBuilder();
            bool quoted = false;
            foreach (char ch in line)
            {
                if (ch == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(ch) && !quoted)
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                    }
                }
                else
                {
                    word.Append(ch);
                }
            }
            if (word.Length > 0 || quoted)
            {
                words.Add(word.ToString());
            }
            return words;
        }

        private static Type FindType(string name) => Prefabs.FindType(name, t => !t.IsGenericTypeDefinition);

        /// <summary>
        /// "T", "T[n]": the n-th active component of type T in hierarchy order, else the Instance
        /// of a singleton type, else T's static members.
        /// </summary>
        private static object Target(string token, out Type type)
        {
            int index = 0;
            int bracket = token.IndexOf('[');
            if (bracket > 0)
            {
                index = int.Parse(token.Substring(bracket + 1, token.IndexOf(']') - bracket - 1));
                token = token.Substring(0, bracket);
            }
            type = FindType(token) ?? throw new ConsoleError("no type named " + token);
            if (typeof(Component).IsAssignableFrom(type))
            {
                Type wanted = type;
                List<Component> found = EngineLoop.AllComponents().Where(c => wanted.IsInstanceOfType(c) && c.gameObject.activeInHierarchy).ToList();
                if (index < found.Count)
                {
                    return found[index];
                }
                if (bracket > 0 || type.GetProperty("Instance", Members) == null)
                {
                    throw new ConsoleError("no active " + token + (bracket > 0 ? "[" + index + "]" : ""));
                }
            }
            PropertyInfo instance = type.GetProperty("Instance", Members);
            return instance != null ? instance.GetValue(null) : null;
        }

        /// <summary>
        /// Walks "T.a.b[n]" to its value; type is the static type when T has no instance.
        /// </summary>
        private static object Resolve(string path) => Resolve(path, out _);

        private static object Resolve(string path, out Type type)
        {
            string[] parts = path.Split('.');
            while (parts.Length > 1 && FindType(parts[0].Split('[')[0]) == null)
            {
                parts = new[] { parts[0] + "." + parts[1] }.Concat(parts.Skip(2)).ToArray();
            }
            object value = Target(parts[0], out type);
            foreach (string part in parts.Skip(1))
            {
                value = Member(value, type, part);
                type = value?.GetType();
            }
            return value;
        }

        private static object Member(object target, Type type, string part)
        {
            int index = -1;
            int bracket = part.IndexOf('[');
            if (bracket > 0)
            {
                index = int.Parse(part.Substring(bracket + 1, part.IndexOf(']') - bracket - 1));
                part = part.Substring(0, bracket);
            }
            if (type == null)
            {
                throw new ConsoleError("null before ." + part);
            }
            object value;
            FieldInfo field = FindField(type, part);
            if (field != null)
            {
                value = field.GetValue(field.IsStatic ? null : target);
            }
            else
            {
                PropertyInfo property = type.GetProperty(part, Members) ?? throw new ConsoleError(type.Name + " has no member " + part);
                value = property.GetValue(property.GetMethod.IsStatic ? null : target);
            }
            return index >= 0 ? ((IList)value)[index] : value;
        }

        private static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return f;
                }
            }
            return null;
        }

        private static void Call(string path, List<string> args)
        {
            int dot = path.LastIndexOf('.', path.Contains('<') ? path.IndexOf('<') : path.Length - 1);
            object target = Resolve(path.Substring(0, dot), out Type type);
            type = target?.GetType() ?? type;
            string name = path.Substring(dot + 1);
            Type[] typeArgs = new Type[0];
            if (name.Contains('<'))
            {
                typeArgs = name.Substring(name.IndexOf('<') + 1).TrimEnd('>').Split(',')
                    .Select(n => FindType(n.Trim()) ?? throw new ConsoleError("no type named " + n)).ToArray();
                name = name.Substring(0, name.IndexOf('<'));
            }
            List<MethodInfo> candidates = new List<MethodInfo>();
            for (Type ty = type; ty != null; ty = ty.BaseType)
            {
                candidates.AddRange(ty.GetMethods(Members | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && (m.IsGenericMethodDefinition ? m.GetGenericArguments().Length == typeArgs.Length : typeArgs.Length == 0)));
            }
            if (candidates.Count == 0)
            {
                throw new ConsoleError(type.Name + " has no method " + name);
            }
            foreach (MethodInfo candidate in candidates.OrderBy(m => m.GetParameters().Count(p => p.ParameterType.IsArray)))
            {
                MethodInfo method = candidate.IsGenericMethodDefinition ? candidate.MakeGenericMethod(typeArgs) : candidate;
                object[] values = Arguments(method.GetParameters(), args);
                if (values != null)
                {
                    object result = method.Invoke(method.IsStatic ? null : target, values);
                    if (method.ReturnType != typeof(void))
                    {
                        Print(result);
                    }
                    return;
                }
            }
            throw new ConsoleError("no overload of " + name + " takes: " + string.Join(" ", args));
        }

        /// <summary>
        /// Parses the words into the parameters; delegates get a printing callback, other objects
        /// (listeners) a new instance, omitted optional ones their default. Null when the words
        /// do not fit.
        /// </summary>
        private static object[] Arguments(ParameterInfo[] parameters, List<string> words)
        {
            object[] values = new object[parameters.Length];
            int next = 0;
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                if (typeof(Delegate).IsAssignableFrom(type))
                {
                    values[i] = Callback(type, parameters[i].Name);
                }
                else if (next < words.Count && TryParse(words[next], type, out values[i]))
                {
                    next++;
                }
                else if (type.IsClass && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && type.GetConstructor(System.Type.EmptyTypes) != null)
                {
                    values[i] = Activator.CreateInstance(type);
                }
                else if (parameters[i].IsOptional)
                {
                    values[i] = parameters[i].DefaultValue;
                }
                else
                {
                    return null;
                }
            }
            return next == words.Count ? values : null;
        }

        private static bool TryParse(string word, Type type, out object value)
        {
            value = null;
            try
            {
                if (type == typeof(string) || type == typeof(object))
                {
                    value = word;
                }
                else if (type.IsEnum)
                {
                    value = Enum.Parse(type, word, true);
                }
                else if (type.IsArray)
                {
                    Type item = type.GetElementType();
                    string[] parts = word.Split(',');
                    Array array = Array.CreateInstance(item, parts.Length);
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (!TryParse(parts[i], item, out object v))
                        {
                            return false;
                        }
                        array.SetValue(v, i);
                    }
                    value = array;
                }
                else if (type == typeof(bool))
                {
                    value = bool.Parse(word);
                }
                else if (type.IsPrimitive || type == typeof(decimal))
                {
                    value = Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
                }
                else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    GameObject go = GameObject.Find(word);
                    value = type == typeof(GameObject) ? go : go?.GetComponent(type);
                    return value != null;
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
            {
                return false;
            }
        }

        private static Delegate Callback(Type delegateType, string name)
        {
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Call(typeof(PlayerConsole).GetMethod(nameof(PrintCallback), BindingFlags.Static | BindingFlags.NonPublic),
                Expression.Constant(name), Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            if (invoke.ReturnType != typeof(void))
            {
                body = Expression.Block(body, Expression.Default(invoke.ReturnType));
            }
            return Expression.Lambda(delegateType, body, ps).Compile();
        }

        private static void PrintCallback(string name, object[] args)
        {
            Console.WriteLine("callback " + name + "(" + string.Join(", ", args.Select(Format)) + ")");
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case string s:
                    return s;
                case float f:
                    return f.ToString(CultureInfo.InvariantCulture);
                case double d:
                    return d.ToString(CultureInfo.InvariantCulture);
                case Object o when o == null:
                    return "null";
                case GameObject go:
                    return go.name;
                case Component c:
                    return c.gameObject.name + " (" + c.GetType().Name + ")";
                case Sprite sprite:
                    return "[" + sprite.name + "]";
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private static void Print(object value)
        {
            if (value is IEnumerable items && !(value is string))
            {
                int i = 0;
                foreach (object item in items)
                {
                    object key = item?.GetType().GetProperty("Key")?.GetValue(item);
                    Console.WriteLine(key != null && item.GetType().Name.StartsWith("KeyValuePair")
                        ? Format(key) + ": " + Format(item.GetType().GetProperty("Value").GetValue(item))
                        : "[" + i + "] " + Format(item));
                    i++;
                }
                if (i == 0)
                {
                    Console.WriteLine("(empty)");
                }
            }
            else
            {
                Console.WriteLine(Format(value));
            }
        }

        /// <summary>
        /// Prints each active object under the UI root holding a text, a sprite or a slider.
        /// </summary>
        private static void Show()
        {
            Transform root = UiRoot();
            if (root == null)
            {
                Console.WriteLine("(no UI)");
                return;
            }
            foreach (GameObject go in EngineLoop.Walk(root.gameObject, activeOnly: true).Skip(1))
            {
                List<string> parts = new List<string>();
                Text text = go.GetComponent<Text>();
                if (text != null && text.text.Length > 0)
                {
                    parts.Add(text.text.Replace("\n", "\\n"));
                }
                Image image = go.GetComponent<Image>();
                if (image != null && image.sprite != null)
                {
                    parts.Add("[" + image.sprite.name + "]");
                }
                Slider slider = go.GetComponent<Slider>();
                if (slider != null)
                {
                    parts.Add(Format((float)Math.Round(slider.value, 2)));
                }
                if (parts.Count > 0)
                {
                    Console.WriteLine(PathOf(go.transform, root) + ": " + string.Join(" ", parts));
                }
            }
        }

        private static string PathOf(Transform t, Transform root)
        {
            string path = t.gameObject.name;
            for (Transform p = t.parent; p != null && p != root; p = p.parent)
            {
                path = p.gameObject.name + "/" + path;
            }
            return path;
        }

        /// <summary>
        /// Types characters into an input field checked by the named validator, which edits the
        /// text and caret itself, as TextMeshPro's custom validation does.
        /// </summary>
        private static void Type(string validatorName, string chars)
        {
            Type type = FindType(validatorName);
            if (type == null || !typeof(TMP_InputValidator).IsAssignableFrom(type))
            {
                throw new ConsoleError("no input validator named " + validatorName);
            }
            TMP_InputValidator validator = (TMP_InputValidator)ScriptableObject.CreateInstance(type);
            // Each `type` command starts from an empty field with the caret at 0. A TMP_InputField
            // instead keeps its text and caret between keystrokes and has its own settings, such
            // as a character limit. Here only the validator shapes the printed text.
            string text = "";
            int caret = 0;
            foreach (char ch in chars)
            {
                validator.Validate(ref text, ref caret, ch);
            }
            Console.WriteLine("\"" + text + "\"");
        }
    }
}
