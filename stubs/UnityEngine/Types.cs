// Stand-in for the Unity engine, not the engine: values, services and UI parts, with only the
// members this project calls. Nothing is drawn and nothing sounds.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    // Nothing here turns, so a rotation carries no value.
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int minInclusive, int maxExclusive) => s_Random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>Stand-in only: the clip that Play played last.</summary>
        public AudioClip lastPlayed { get; private set; }

        public void Play() => lastPlayed = clip;
    }

    public static class Application
    {
        static string s_DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MainGame");

        // Unity's is read-only; here tests may point it elsewhere.
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(s_DataPath); return s_DataPath; }
            set { s_DataPath = value; }
        }

        public static void Quit() => Engine.quitRequested = true;
    }

    public static class Resources
    {
        // No art ships: a blank placeholder object named after the path.
        public static T Load<T>(string path) where T : Object => new GameObject(path, false) as T;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene's objects go; the host builds the scene asked for.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Unload();
            Engine.requestedScene = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        float m_Value;

        public float value
        {
            get => m_Value;
            set => m_Value = Math.Clamp(value, 0f, 1f);
        }
    }
}
