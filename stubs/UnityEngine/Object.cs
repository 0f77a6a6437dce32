// Stand-in for Unity's UnityEngine (not Unity's code): the base object, game objects and their
// components, with the rules the game's scripts rely on. Written from what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of all the engine owns; tests false once destroyed, as Unity's objects do.
    /// </summary>
    public class Object
    {
        static long Count;
        internal readonly long Id = ++Count;
        internal bool Destroyed;
        string Name;

        public virtual string name
        {
            get { return Name; }
            set { Name = value; }
        }

        public static implicit operator bool(Object O)
        {
            return (object)O != null && !O.Destroyed;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Instantiate(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Engine.Doomed.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).Kept = true;
        }
    }

    /// <summary>
    /// A scene object: name, tag, a transform and components. Its active flag is its own (Unity 3):
    /// an inactive object gets no messages and is not found by tag, its children keep their flags.
    /// Prefabs are game objects kept outside the scene.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool Prefab;
        internal bool Kept;
        string Tag = "Untagged";

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            Prefab = prefab;
            transform = (Transform)Attach(new Transform());
            if (!prefab)
                Engine.Objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool active = true;

        public string tag
        {
            get { return Tag; }
            set
            {
                Engine.Retag(this, Tag, value);
                Tag = value;
            }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        internal Component Attach(Component C)
        {
            C.Owner = this;
            Components.Add(C);
            if (!Prefab)
                Engine.Enlist(C);
            return C;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T C = (T)Attach(new T());
            if (!Prefab)
                Engine.Send(C, "Awake");
            return C;
        }

        public Component GetComponent(string type)
        {
            foreach (Component C in Components)
                if (C.GetType().Name == type)
                    return C;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component C in Components)
                if (type.IsInstanceOfType(C))
                    return C;
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.WithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] All = Engine.WithTag(tag);
            return All.Length > 0 ? All[0] : null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }
    }

    /// <summary>
    /// A part of a game object; its name, tag and active flag are its object's.
    /// </summary>
    public class Component : Object
    {
        internal GameObject Owner;

        public GameObject gameObject
        {
            get { return Owner; }
        }

        public Transform transform
        {
            get { return Owner.transform; }
        }

        public override string name
        {
            get { return Owner.name; }
            set { Owner.name = value; }
        }

        public string tag
        {
            get { return Owner.tag; }
        }

        public bool active
        {
            get { return Owner.active; }
            set { Owner.active = value; }
        }

        public Animation animation
        {
            get { return Owner.GetComponent<Animation>(); }
        }

        public Rigidbody rigidbody
        {
            get { return Owner.GetComponent<Rigidbody>(); }
        }

        public AudioSource audio
        {
            get { return Owner.GetComponent<AudioSource>(); }
        }

        public Component GetComponent(string type)
        {
            return Owner.GetComponent(type);
        }

        public Component GetComponent(Type type)
        {
            return Owner.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Base of the game's scripts: the frame sends them its messages by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool Started;
        internal readonly List<IEnumerator> Routines = new List<IEnumerator>();

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            if (routine.MoveNext())
                Routines.Add(routine);
        }
    }
}
