// Stand-in for the host side of Unity (not Unity's code): the scene's lists, the frame, the
// messages sent to scripts by name, Instantiate, Destroy and level loading. The player program
// drives it the way Unity's player runs a game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;

        /// <summary>
        /// Scene builders by level name; the player registers them.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>
        /// Lines printed since the host took them: levels, quit, screen, Debug.Log, script errors.
        /// </summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>
        /// What the last frame's OnGUI calls drew: text, or a texture's name in brackets.
        /// </summary>
        public static readonly List<string> Gui = new List<string>();

        public static bool Quitting;

        /// <summary>
        /// The object under the pointer; the frame sends it OnMouseEnter and OnMouseExit.
        /// </summary>
        public static GameObject Hover;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> Doomed = new List<GameObject>();
        internal static readonly List<Rigidbody> Bodies = new List<Rigidbody>();
        internal static readonly List<Collider> Colliders = new List<Collider>();
        internal static string Level;
        static readonly List<MonoBehaviour> Scripts = new List<MonoBehaviour>();
        static readonly Dictionary<string, List<GameObject>> Tagged = new Dictionary<string, List<GameObject>>();
        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> Fields = new Dictionary<Type, FieldInfo[]>();
        static GameObject Hovered;

        /// <summary>
        /// The active objects of the scene, in creation order.
        /// </summary>
        public static IEnumerable<GameObject> Scene
        {
            get { return Objects.Where(O => O.active && !O.Destroyed); }
        }

        /// <summary>
        /// Starts the game afresh at the given level; saved settings are read again.
        /// </summary>
        public static void Start(string level)
        {
            Objects.Clear();
            Doomed.Clear();
            Bodies.Clear();
            Colliders.Clear();
            Scripts.Clear();
            Tagged.Clear();
            Log.Clear();
            Gui.Clear();
            Physics.Touching.Clear();
            Quitting = false;
            Hover = Hovered = null;
            Level = null;
            Time.Now = 0;
            Time.timeScale = 1;
            Input.Reset();
            Screen.SetSize(1024, 768);
            PlayerPrefs.Load();
            Load(level);
        }

        public static GameObject Prefab(string name)
        {
            return new GameObject(name, true);
        }

        public static void Press(string key)
        {
            Input.Press(key);
        }

        public static void Release(string key)
        {
            Input.Release(key);
        }

        public static void Mouse(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
        }

        /// <summary>
        /// One frame: Start, Update, coroutines, LateUpdate, physics, mouse, OnGUI, then the
        /// destroys and a pending level.
        /// </summary>
        public static void Frame()
        {
            Time.Now += Step * Time.timeScale;
            Input.Begin();
            foreach (MonoBehaviour B in Scripts.ToArray())
                if (Live(B) && B.enabled && !B.Started)
                {
                    B.Started = true;
                    Send(B, "Start");
                }
            Each("Update");
            foreach (MonoBehaviour B in Scripts.ToArray())
                foreach (IEnumerator R in B.Routines.ToArray())
                    if (Live(B) && !Resume(B, R))
                        B.Routines.Remove(R);
            Each("LateUpdate");
            Physics.Step(Step * Time.timeScale);
            GameObject Now = (bool)Hover && Hover.active ? Hover : null;
            if (Now != Hovered)
            {
                if ((bool)Hovered && Hovered.active)
                    SendAll(Hovered, "OnMouseExit");
                if (Now != null)
                    SendAll(Now, "OnMouseEnter");
                Hovered = Now;
            }
            Gui.Clear();
            Each("OnGUI");
            foreach (GameObject O in Doomed.ToArray())
                Kill(O);
            Doomed.Clear();
            Sweep();
            if (Level != null)
            {
                string Next = Level;
                Level = null;
                Load(Next);
            }
            Input.End();
        }

        static void Load(string level)
        {
            Log.Add("level " + level);
            foreach (GameObject O in Objects.ToArray())
                if (O.transform.Parent == null && !O.Kept)
                    Kill(O);
            Sweep();
            Action Build;
            if (Scenes.TryGetValue(level, out Build))
                Build();
            else
                Log.Add("scene " + level + " is not there");
        }

        static bool Live(MonoBehaviour B)
        {
            return !B.Destroyed && B.Owner.active;
        }

        /// <summary>
        /// Sends a message to each started script; each call begins with the GUI's plain tint.
        /// </summary>
        static void Each(string Message)
        {
            foreach (MonoBehaviour B in Scripts.ToArray())
                if (Live(B) && B.enabled && B.Started)
                {
                    GUI.color = Color.white;
                    Send(B, Message);
                }
        }

        static bool Resume(MonoBehaviour B, IEnumerator R)
        {
            try
            {
                return R.MoveNext();
            }
            catch (Exception E)
            {
                Report(B, "coroutine", E);
                return false;
            }
        }

        /// <summary>
        /// Calls a script's message by name, public or not, whatever it returns; an exception is
        /// printed with the script's name and the frame goes on.
        /// </summary>
        internal static void Send(Component C, string Message, params object[] Args)
        {
            if (!(C is MonoBehaviour))
                return;
            Type T = C.GetType();
            MethodInfo M;
            if (!Methods.TryGetValue((T, Message), out M))
                Methods[(T, Message)] = M = T.GetMethod(Message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (M == null)
                return;
            try
            {
                M.Invoke(C, BindingFlags.DoNotWrapExceptions, null, Args.Length == 0 ? null : Args, null);
            }
            catch (Exception E)
            {
                Report(C, Message, E);
            }
        }

        internal static void SendAll(GameObject O, string Message, params object[] Args)
        {
            foreach (Component C in O.Components.ToArray())
                Send(C, Message, Args);
        }

        static void Report(Component C, string Where, Exception E)
        {
            Log.Add("error in " + C.GetType().Name + "." + Where + ": " + E.GetType().Name + ": " + E.Message);
        }

        internal static void Enlist(Component C)
        {
            if (C is MonoBehaviour)
                Scripts.Add((MonoBehaviour)C);
            if (C is Rigidbody)
                Bodies.Add((Rigidbody)C);
            if (C is Collider)
                Colliders.Add((Collider)C);
        }

        /// <summary>
        /// Takes an object and its children out of the scene: they are part of a prefab now.
        /// </summary>
        internal static void Unlist(GameObject O)
        {
            Retag(O, O.tag, null);
            O.Prefab = true;
            Objects.Remove(O);
            foreach (Component C in O.Components)
            {
                Scripts.Remove(C as MonoBehaviour);
                Bodies.Remove(C as Rigidbody);
                Colliders.Remove(C as Collider);
            }
            foreach (Transform C in O.transform.Children)
                Unlist(C.gameObject);
        }

        internal static void Retag(GameObject O, string From, string To)
        {
            List<GameObject> List;
            if (O.Prefab)
                return;
            if (Tagged.TryGetValue(From, out List))
                List.Remove(O);
            if (To == null)
                return;
            if (!Tagged.TryGetValue(To, out List))
                Tagged[To] = List = new List<GameObject>();
            List.Add(O);
        }

        internal static GameObject[] WithTag(string Tag)
        {
            List<GameObject> List;
            if (!Tagged.TryGetValue(Tag, out List))
                return new GameObject[0];
            return List.Where(O => O.active).ToArray();
        }

        static void Kill(GameObject O)
        {
            if (O.Destroyed)
                return;
            foreach (Transform C in O.transform.Children.ToArray())
                Kill(C.gameObject);
            O.Destroyed = true;
            foreach (Component C in O.Components)
                C.Destroyed = true;
            if (O.transform.Parent != null)
                O.transform.Parent.Children.Remove(O.transform);
            Retag(O, O.tag, null);
        }

        static void Sweep()
        {
            Objects.RemoveAll(O => O.Destroyed);
            Scripts.RemoveAll(C => C.Destroyed);
            Bodies.RemoveAll(C => C.Destroyed);
            Colliders.RemoveAll(C => C.Destroyed);
        }

        /// <summary>
        /// Copies the original's object with its children and components into the scene. Public
        /// fields of the kinds Unity saves are copied; references that point inside the copied
        /// hierarchy are pointed at the copy. Returns the copy of what was passed.
        /// </summary>
        internal static Object Instantiate(Object Original, Vector3 Position, Quaternion Rotation)
        {
            if (!Original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> Map = new Dictionary<Object, Object>();
            GameObject Copy = Clone(Original as GameObject ?? ((Component)Original).gameObject, null, Map);
            Copy.transform.position = Position;
            Copy.transform.rotation = Rotation;
            foreach (KeyValuePair<Object, Object> P in Map)
                if (P.Key is Component)
                    CopyFields(P.Key, P.Value, Map);
            foreach (Object O in Map.Values.ToArray())
                Send(O as Component, "Awake");
            return Map[Original];
        }

        static GameObject Clone(GameObject Source, Transform Parent, Dictionary<Object, Object> Map)
        {
            GameObject Copy = new GameObject(Source.name);
            Copy.tag = Source.tag;
            Copy.active = Source.active;
            Copy.transform.Local = Source.transform.Local;
            Copy.transform.Yaw = Source.transform.Yaw;
            if (Parent != null)
            {
                Copy.transform.Parent = Parent;
                Parent.Children.Add(Copy.transform);
            }
            Map[Source] = Copy;
            Map[Source.transform] = Copy.transform;
            foreach (Component C in Source.Components)
                if (!(C is Transform))
                    Map[C] = Copy.Attach((Component)Activator.CreateInstance(C.GetType()));
            foreach (Transform Child in Source.transform.Children.ToArray())
                Clone(Child.gameObject, Copy.transform, Map);
            return Copy;
        }

        static void CopyFields(Object From, Object To, Dictionary<Object, Object> Map)
        {
            FieldInfo[] All;
            Type T = From.GetType();
            if (!Fields.TryGetValue(T, out All))
                Fields[T] = All = T.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(F => Saved(F.FieldType)).ToArray();
            foreach (FieldInfo F in All)
                F.SetValue(To, Remap(F.GetValue(From), Map));
        }

        static bool Saved(Type T)
        {
            return T.IsValueType || T == typeof(string) || typeof(Object).IsAssignableFrom(T) || (T.IsArray && Saved(T.GetElementType()));
        }

        static object Remap(object Value, Dictionary<Object, Object> Map)
        {
            Object To;
            if (Value is Object && Map.TryGetValue((Object)Value, out To))
                return To;
            if (!(Value is Array))
                return Value;
            Array Copy = (Array)((Array)Value).Clone();
            for (int I = 0; I < Copy.Length; I++)
                Copy.SetValue(Remap(Copy.GetValue(I), Map), I);
            return Copy;
        }
    }
}
