// Stands in for the Unity engine: GameObject, Component, Behaviour, MonoBehaviour and
// ScriptableObject, with Unity's activation order of Awake, OnEnable and OnDisable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            // Only RectTransform is taken from the component types and the other types are not
            // added, while Unity's constructor adds every listed component.
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = activeInHierarchy;
            active = value;
            ActivationChanged(was);
        }

        internal void ActivationChanged(bool was)
        {
            if (was != activeInHierarchy)
                Propagate(activeInHierarchy);
        }

        private void Propagate(bool nowActive)
        {
            foreach (Component component in components.ToArray())
            {
                if (nowActive)
                    Engine.Awaken(component);
                else
                    Engine.Disable(component);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active)
                    child.gameObject.Propagate(nowActive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return AddComponent(typeof(T)) as T;
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Serialization.Create(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy)
                Engine.Awaken(component);
            return component;
        }

        internal void RemoveComponent(Component component)
        {
            if (activeInHierarchy)
                Engine.Disable(component);
            component.destroyed = true;
            components.Remove(component);
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyTree();
            foreach (Component component in components.ToArray())
                RemoveComponent(component);
            transform.SetParent(null);
            Engine.roots.Remove(this);
            destroyed = true;
        }

        /// <summary>
        /// A copy of the GameObject and its components in the scene; references between them
        /// point to the copies.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            // The copy is always activated at the end and only this GameObject's own components
            // are copied, not its child GameObjects. Unity's Instantiate copies the whole
            // hierarchy and keeps the original's active state.
            GameObject copy = new GameObject(original.name + "(Clone)") { active = false };
            Dictionary<object, object> map = new Dictionary<object, object> { { original, copy }, { original.transform, copy.transform } };
            foreach (Component component in original.components.Skip(1))
                map[component] = copy.AddComponent(component.GetType());
            foreach (Component component in original.components.Skip(1))
                Serialization.Copy(component, map[component], map);
            copy.SetActive(true);
            return copy;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        /// <summary>
        /// The name can only be read in this stub. In Unity, Component.name can also be set, which
        /// renames the GameObject.
        /// </summary>
        public new string name => gameObject.name;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true;
        internal bool started;

        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (enabledSelf == value)
                    return;
                enabledSelf = value;
                if (awoken && gameObject.activeInHierarchy)
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => enabledSelf && gameObject.activeInHierarchy;
    }

    public sealed class Coroutine
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject obj = (ScriptableObject)Serialization.Create(type);
            obj.name = string.Empty;
            Engine.Awaken(obj);
            return obj;
        }
    }
}
