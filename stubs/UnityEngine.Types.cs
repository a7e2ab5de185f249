// Stand-in for the Unity engine (namespace UnityEngine): value types, assets, audio, time and the
// platform services (Application, Social) that this project calls. Sources play no sound; they
// keep their state. Application.OpenURL, Quit and Social only record what they were asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }

        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string propertyName, Color color)
        {
            colors[propertyName] = color;
        }

        public Color GetColor(string propertyName)
        {
            Color c;
            return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0);
        }
    }

    /// <summary>Keeps a source's clip, volume and playing state; one-shots are recorded in
    /// oneShots. Disabling a source stops it, and enabling it does not play it again.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        private bool playing;

        public override bool enabled
        {
            get { return base.enabled; }
            set
            {
                base.enabled = value;
                playing = playing && value;
            }
        }

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = enabled;
        }

        public void Stop()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (enabled)
            {
                oneShots.Add(clip);
            }
        }
    }

    /// <summary>
    /// These are plain fields that nothing advances in this stub. Unity's engine updates time and
    /// deltaTime every frame, and its timeScale slows both. Here they stay as set, and timeScale
    /// scales nothing.
    /// </summary>
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            t = Math.Max(0, Math.Min(1, t));
            return a + (b - a) * t;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1280 in this stub, unlike Unity, which gives the current screen width in pixels.
        /// </summary>
        public static int width { get { return 1280; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quitRequested;

        /// <summary>
        /// A fixed value in this stub; Unity gives the running application's own package
        /// identifier.
        /// </summary>
        public static string identifier { get { return "com.truck.racing.game"; } }

        /// <summary>The folder for saved data: PERSISTENT_DATA_PATH when set, else one under the
        /// user's local application data.</summary>
        public static string persistentDataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), identifier);
            }
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("[store] open " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>Leaderboards and achievements: a sign-in service, not rebuilt. Records each request
    /// in asked.</summary>
    public static class Social
    {
        public static readonly List<string> asked = new List<string>();

        /// <summary>
        /// The callback is never called in this stub, unlike Unity, which calls it with whether the
        /// report succeeded.
        /// </summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Record("report score " + score + " to board " + board);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Record("report progress " + progress + " of " + achievementID);
        }

        public static void ShowLeaderboardUI()
        {
            Record("show leaderboards");
        }

        public static void ShowAchievementsUI()
        {
            Record("show achievements");
        }

        private static void Record(string request)
        {
            asked.Add(request);
            Debug.Log("[social] " + request);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
