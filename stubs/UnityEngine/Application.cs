// Stand-in for UnityEngine (Unity engine): Application, Debug and the plain engine components.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public enum SystemLanguage
    {
        English,
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        Japanese,
        Korean
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        static string s_PersistentDataPath;

        /// <summary>Settable by a host; by default a folder under $HOME.</summary>
        public static string persistentDataPath
        {
            get
            {
                // Unlike Unity, where this property is read-only and the Linux path goes on into
                // company and product folders, here it can be set, and the default stops at the
                // unity3d folder.
                return s_PersistentDataPath ?? Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? Path.GetTempPath(), ".config", "unity3d");
            }
            set { s_PersistentDataPath = value; }
        }

        public static string identifier
        {
            // A fixed value, where Unity gives the bundle identifier from the build settings.
            get { return "com.example.puzzle"; }
        }

        public static RuntimePlatform platform
        {
            // Always Linux here, where Unity reports the platform the player actually runs on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>From LANG: zh_CN simplified Chinese, zh_TW/zh_HK traditional, ja, ko, otherwise English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("zh_CN")) return SystemLanguage.ChineseSimplified;
                if (lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK")) return SystemLanguage.ChineseTraditional;
                if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
                if (lang.StartsWith("ko")) return SystemLanguage.Korean;
                return SystemLanguage.English;
            }
        }

        public static void OpenURL(string url)
        {
            // Only logs the URL, where Unity opens it in the default browser.
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            // Only logs, where Unity closes the running player.
            Debug.Log("Quit");
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            Console.WriteLine(condition);
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log(message + "", "", LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Application.Log(message + "", "", LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Log(message + "", "", LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>Screen and world points map one to one.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Returns its input unchanged, where Unity projects through the camera's view and
            // projection.
            return position;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }
    }

    /// <summary>Keeps the state it would show: which state plays, from what time, and whether it runs.</summary>
    public class Animator : Behaviour
    {
        public string CurrentState { get; private set; }
        public float NormalizedTime { get; private set; }

        public void Play(string stateName)
        {
            Play(stateName, -1, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            CurrentState = stateName;
            NormalizedTime = normalizedTime;
        }

        /// <summary>
        /// An empty body, where Unity advances the animator by deltaTime.
        /// </summary>
        public void Update(float deltaTime)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays nothing: keeps clip, loop, volume, pitch and whether it is playing.</summary>
    public class AudioSource : Behaviour
    {
        [SerializeField]
        AudioClip m_Clip;
        [SerializeField]
        bool m_Loop;
        [SerializeField]
        float m_Volume = 1f;
        [SerializeField]
        float m_Pitch = 1f;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = value; } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Only records that it plays, where Unity starts sound output of the clip.
            isPlaying = m_Clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Light : Behaviour
    {
        [SerializeField]
        float m_Intensity = 1f;

        public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        Material m_Material;

        /// <summary>This renderer's own copy.</summary>
        public Material material
        {
            get { return m_Material ?? (m_Material = new Material { name = name }); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField]
        Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>The force added so far, in the body's own frame.</summary>
        public Vector2 RelativeForce { get; private set; }

        public void AddRelativeForce(Vector2 force)
        {
            // Only sums the forces, where Unity applies them to the simulated body.
            RelativeForce = RelativeForce + force;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        internal byte[] m_Bytes;

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(m_Bytes); }
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}
