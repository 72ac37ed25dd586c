// Stand-in for the Unity engine's player loop, time, input, camera, debug, application and random
// numbers. Engine is the host's side: it runs one frame with its input and clears the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        private static double now;
        private static List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();

        // Start before the first Update of an active behaviour (one switched on in a Start starts
        // in the same frame), Update every frame, then the Invokes that are due.
        public static void RunFrame(float seconds, bool press, bool release, Vector3 pointer)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Input.Set(press, release, pointer);
            List<MonoBehaviour> waiting;
            while ((waiting = Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in waiting.Where(Running))
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (Running(behaviour))
                {
                    behaviour.Send("Update");
                }
            }
            foreach (Tuple<MonoBehaviour, string, double> due in invokes.Where(i => i.Item3 <= now).ToList())
            {
                invokes.Remove(due);
                if (due.Item1 != null)
                {
                    due.Item1.Send(due.Item2);
                }
            }
            Input.Set(false, false, pointer);
        }

        public static void ClearScene()
        {
            foreach (GameObject gameObject in GameObject.scene.ToList())
            {
                Object.Destroy(gameObject);
            }
            invokes.Clear();
        }

        internal static void Later(MonoBehaviour behaviour, string methodName, float time)
        {
            invokes.Add(Tuple.Create(behaviour, methodName, now + time));
        }

        private static bool Running(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.gameObject.activeInHierarchy;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        Space,
        LeftControl
    }

    public static class Input
    {
        private static bool down, up;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is ever reported in this stub; Unity also reports the right and middle
            // buttons.
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        // There is no keyboard here: the host gives only the pointer.
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        internal static void Set(bool press, bool release, Vector3 pointer)
        {
            down = press;
            up = release;
            mousePosition = pointer;
        }
    }

    // Screen and world units are the same here.
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Always false in this stub; Unity gives true in the Editor and in development builds.
        /// </summary>
        public static bool isDebugBuild
        {
            get { return false; }
        }

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            // Always Android in this stub, whatever runs the program; Unity reports the platform
            // actually running.
            get { return RuntimePlatform.Android; }
        }

        public static void OpenURL(string url)
        {
            // Only prints the address in this stub; Unity asks the system to open it.
            Console.WriteLine("open: " + url);
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
