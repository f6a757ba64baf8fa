// Stand-in for the Unity engine (not rebuilt): the object model the game's scripts run on —
// Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform and
// ScriptableObject, with Unity's lifecycle, hierarchy and "destroyed equals null" rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// A prefab builds anew from its layout; a live object is rebuilt from the layout it came
        /// from.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original is null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // Unity clones any object as it stands, with its current field values; this stub
            // rebuilds only objects that carry a layout, so changes made at runtime are not copied
            // and any other object throws.
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source?.layout == null)
            {
                throw new NotSupportedException("stand-in: only objects built from a layout can be instantiated: " + original.name);
            }
            GameObject copy = Prefabs.Instantiate(source.layout, parent, source.name + "(Clone)");
            if (original is GameObject)
            {
                return copy as T;
            }
            return copy.GetComponent(original.GetType()) as T;
        }

        /// <summary>
        /// Destroys at the end of the frame (or after t seconds), as Unity does.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is null)
            {
                return;
            }
            if (t > 0f)
            {
                EngineLoop.Later(() => EngineLoop.MarkForDestroy(obj), t);
            }
            else
            {
                EngineLoop.MarkForDestroy(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                // Unity applies this only to a root GameObject and only warns for a child, but
                // this stub moves the whole tree that holds the target by taking its root.
                go.transform.root.gameObject.MoveToScene(EngineLoop.DontDestroyScene);
            }
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type)
        {
            if (typeof(GameObject) == type)
            {
                return EngineLoop.AllGameObjects().FirstOrDefault(g => g.activeInHierarchy);
            }
            return EngineLoop.AllComponents().FirstOrDefault(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineLoop.AllComponents().OfType<T>().Where(c => (c as Component).gameObject.activeInHierarchy).ToArray();
        }
    }

    /// <summary>
    /// A node of the hierarchy holding components; its transform is always a RectTransform.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal SceneData sceneData;
        internal Prefabs.Node layout;
        internal bool isPrefabAsset;
        private readonly RectTransform rectTransform;

        public GameObject(string name) : this(name, EngineLoop.ActiveScene)
        {
        }

        internal GameObject(string name, SceneData scene)
        {
            this.name = name;
            // Unity gives an ordinary GameObject a plain Transform, but every object here gets a
            // RectTransform, so casting transform to RectTransform never fails in this stub.
            rectTransform = new RectTransform();
            rectTransform.gameObject = this;
            components.Add(rectTransform);
            if (scene != null)
            {
                sceneData = scene;
                scene.roots.Add(this);
            }
        }

        public Transform transform => rectTransform;

        public bool activeSelf => activeSelfField;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isPrefabAsset)
                {
                    return false;
                }
                for (Transform t = rectTransform; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelfField)
                    {
                        return false;
                    }
                    if (t.parent == null)
                    {
                        return t.gameObject.sceneData != null && t.gameObject.sceneData.loaded;
                    }
                }
                return false;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value)
            {
                return;
            }
            bool before = activeInHierarchy;
            activeSelfField = value;
            bool after = activeInHierarchy;
            if (before != after)
            {
                EngineLoop.ActivationChanged(this, after);
            }
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = AttachComponent(type);
            if (!isPrefabAsset && activeInHierarchy)
            {
                EngineLoop.Wake(c);
            }
            return c;
        }

        /// <summary>
        /// Adds a component without running its lifecycle (prefab building).
        /// </summary>
        internal Component AttachComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform))
            {
                return rectTransform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                EngineLoop.Register(mb);
            }
            return c;
        }

        internal void MoveToScene(SceneData target)
        {
            if (sceneData == target || transform.parent != null)
            {
                return;
            }
            sceneData?.roots.Remove(this);
            sceneData = target;
            target.roots.Add(this);
        }

        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find also follows a path of names separated by '/', but this stub
            // compares the whole string with each object's own name, so a path finds nothing.
            return EngineLoop.AllGameObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public override string name
        {
            get => base.name;
            set => base.name = value;
        }
    }

    /// <summary>
    /// Base of everything attached to a GameObject.
    /// </summary>
    public class Component : Object
    {
        internal bool awoken;
        internal bool bound;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    /// <summary>
    /// A component that can be enabled and disabled.
    /// </summary>
    public class Behaviour : Component
    {
        private bool enabledField = true;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value)
                {
                    return;
                }
                enabledField = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    EngineLoop.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled => enabledField && gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Base of the game's scripts: lifecycle messages are called by name, coroutines run with the
    /// frames.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            EngineLoop.StartCoroutine(co);
            return co;
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.Later(() =>
            {
                if (this != null)
                {
                    EngineLoop.Send(this, methodName);
                }
            }, time);
        }
    }

    /// <summary>
    /// Position, scale and the parent/child tree. World position is the parent's position plus the
    /// local position (no rotation or scale in this stand-in).
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => parentField == null ? localPosition : parentField.position + localPosition;
            set => localPosition = parentField == null ? value : value - parentField.position;
        }

        /// <summary>
        /// Unity rotates these axes with the object; with no rotation here, right and forward are
        /// always the fixed world axes.
        /// </summary>
        public Vector3 right => Vector3.right;

        public Vector3 forward => Vector3.forward;

        public Transform parent
        {
            get => parentField;
            set => SetParent(value);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentField != null)
                {
                    t = t.parentField;
                }
                return t;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentField)
            {
                return;
            }
            bool before = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (parentField != null)
            {
                parentField.children.Remove(this);
            }
            else
            {
                gameObject.sceneData?.roots.Remove(gameObject);
                gameObject.sceneData = null;
            }
            parentField = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                gameObject.sceneData = EngineLoop.ActiveScene;
                EngineLoop.ActiveScene.roots.Add(gameObject);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            bool after = gameObject.activeInHierarchy;
            if (before != after)
            {
                EngineLoop.ActivationChanged(gameObject, after);
            }
        }

        /// <summary>
        /// Finds a child by name, or a path of names separated by '/'.
        /// </summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public void SetSiblingIndex(int index)
        {
            if (parentField != null)
            {
                parentField.children.Remove(this);
                parentField.children.Insert(Math.Min(Math.Max(index, 0), parentField.children.Count), this);
            }
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void Translate(Vector3 translation) => position += translation;
    }

    /// <summary>
    /// Every transform here is a RectTransform: size and anchored position for the UI.
    /// </summary>
    public class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            // Unity sizes the rect relative to its anchors, but this stub writes the size straight
            // into sizeDelta, which matches Unity only when the anchors meet at one point.
            sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
        }
    }

    /// <summary>
    /// A data asset; Resources.Load fills one from the JSON file of its path.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            return so;
        }
    }
}
