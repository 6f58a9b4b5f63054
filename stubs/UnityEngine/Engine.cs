// Stand-in for the Unity engine, not the engine: scene objects, their life cycle and the frame
// loop, with only the members this project calls. Engine itself is the stand-in's own: Unity runs
// the frames, here the host calls Engine.RunFrame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;

        public string name { get; set; }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.m_Destroyed;
            bool bNull = b is null || b.m_Destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Only game objects are cloned: a new scene object without the original's components.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone as T;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();

        public GameObject(string name) : this(name, true)
        {
        }

        // An asset, such as a loaded prefab, is not part of the scene.
        internal GameObject(string name, bool bInScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (bInScene)
                Engine.s_Objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        // Awake comes at once on an active object, else when the object is activated.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_Components.Add(component);
            if (activeSelf)
                Awake(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T found)
                    return found;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                foreach (Component component in m_Components.ToArray())
                    Awake(component);
            }
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool bReceived = false;
            foreach (Component component in m_Components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, Engine.Flags);
                if (method == null)
                    continue;
                bReceived = true;
                Engine.Invoke(component, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!bReceived)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        static void Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.m_Awoken)
            {
                behaviour.m_Awoken = true;
                Engine.Call(behaviour, "Awake");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A field here, so its parts can be set in place; in Unity position is a property
        /// returning a copy, and setting one of its parts directly does not compile.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;

        internal bool isRunning => !m_Destroyed && enabled && gameObject.activeSelf;

        // Runs the named IEnumerator method up to its first yield.
        public void StartCoroutine(string methodName)
        {
            Engine.Routine routine = new Engine.Routine(this, methodName, (IEnumerator)Engine.Call(this, methodName));
            Engine.s_Routines.Add(routine);
            routine.Step();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Engine.Routine routine in Engine.s_Routines)
            {
                if (routine.m_Owner == this && routine.m_Name == methodName)
                    routine.m_bDone = true;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale = 1;
    }

    /// <summary>
    /// The stand-in's own player loop. The host runs the frames and answers scene loads and quits.
    /// </summary>
    public static class Engine
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Routine> s_Routines = new List<Routine>();
        static double s_Time;
        static int s_Frame;

        /// <summary>The build index that SceneManager.LoadScene asked for last, -1 for none.</summary>
        public static int requestedScene = -1;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;

        /// <summary>The objects of the scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> sceneObjects => s_Objects;

        /// <summary>
        /// One frame of the given unscaled length: Start where due, Update, then the coroutines
        /// whose wait is over.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            ++s_Frame;
            Time.deltaTime = seconds * Time.timeScale;
            s_Time += Time.deltaTime;

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in s_Objects)
            {
                foreach (Component component in obj.m_Components)
                {
                    if (component is MonoBehaviour behaviour)
                        behaviours.Add(behaviour);
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.isRunning && !behaviour.m_Started)
                {
                    behaviour.m_Started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.isRunning)
                    Call(behaviour, "Update");
            }
            foreach (Routine routine in s_Routines.ToArray())
            {
                if (!routine.m_bDone && !routine.m_Owner.m_Destroyed && routine.m_Owner.gameObject.activeSelf
                    && s_Frame > routine.m_iFrame && s_Time >= routine.m_dUntil)
                    routine.Step();
            }
            s_Routines.RemoveAll(routine => routine.m_bDone);
        }

        /// <summary>
        /// Everything in the scene is marked destroyed at once, with no OnDestroy calls, while
        /// Unity's SceneManager.LoadScene finishes the load in the following frame.
        /// </summary>
        internal static void Unload()
        {
            foreach (GameObject obj in s_Objects)
            {
                obj.m_Destroyed = true;
                foreach (Component component in obj.m_Components)
                    component.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Routines.Clear();
        }

        internal static object Call(object target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, Flags, null, System.Type.EmptyTypes, null);
            return method == null ? null : Invoke(target, method, null);
        }

        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal class Routine
        {
            internal readonly MonoBehaviour m_Owner;
            internal readonly string m_Name;
            readonly IEnumerator m_Body;
            internal bool m_bDone;
            internal int m_iFrame;
            internal double m_dUntil;

            internal Routine(MonoBehaviour owner, string name, IEnumerator body)
            {
                m_Owner = owner;
                m_Name = name;
                m_Body = body;
            }

            // yield return null waits for the next frame, WaitForSeconds for that much game time.
            internal void Step()
            {
                if (!m_Body.MoveNext())
                {
                    m_bDone = true;
                    return;
                }
                m_iFrame = s_Frame;
                m_dUntil = s_Time + (m_Body.Current is WaitForSeconds wait ? wait.m_Seconds : 0);
            }
        }
    }
}
