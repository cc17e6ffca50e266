// Stand-in for the Unity engine's runtime services and plain components: Time, Screen,
// SleepTimeout, Debug, Application, Resources, Rigidbody, Collider, Camera, AudioSource, assets,
// WaitForSeconds and the inspector attributes.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>The fixed frame step times timeScale.</summary>
        public static float deltaTime
        {
            get { return Engine.FrameStep * timeScale; }
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets Engine.Quitting for the host to read, where Unity's Quit ends the player.
        /// </summary>
        public static void Quit()
        {
            Engine.Quitting = true;
        }

        /// <summary>A folder under the user's local data folder ($XDG_DATA_HOME where set).</summary>
        public static string persistentDataPath
        {
            get
            {
                string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
                if (string.IsNullOrEmpty(data))
                    data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
                string path = Path.Combine(data, "racing-game");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class Resources
    {
        /// <summary>There is no art: a blank placeholder asset named after the path.</summary>
        public static T Load<T>(string path) where T : Object
        {
            var asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileName(path);
            return asset;
        }

        /// <summary>
        /// Does nothing and returns nothing. Unity frees unreferenced assets here and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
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
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Camera : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public bool loop;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, even for a clip that does not loop. Unity clears it
        /// when the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Plays nothing, where Unity plays the clip once over whatever else is playing.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1)
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
