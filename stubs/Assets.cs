// Stand-in for the Unity engine's assets and the components that show and play them: Sprite,
// AudioClip, SpriteRenderer, Animator, AudioSource, Resources. There is no art or sound here:
// what a script loads is a blank placeholder named after its path, or what the host supplies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    // A blank clip: it holds no sound.
    public class AudioClip : Object
    {
        public float length
        {
            get { return 0; }
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    // Keeps the values the scripts set; there is no animation to play them.
    public class Animator : Component
    {
        private Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetInteger(string name, int value)
        {
            values[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public void SetTrigger(string name)
        {
            values[name] = true;
        }

        public int GetInteger(string name)
        {
            return values.ContainsKey(name) ? (int)values[name] : 0;
        }
    }

    // There is no sound device here: playing a clip makes no sound.
    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public void Play()
        {
        }
    }

    public static class Resources
    {
        // The host's prefabs by path, and its sprite sheets by path.
        public static Func<string, Object> Prefabs;
        public static Dictionary<string, Object[]> Sheets = new Dictionary<string, Object[]>();

        public static T Load<T>(string path) where T : Object, new()
        {
            T asset = new T();
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return asset;
        }

        public static Object Load(string path)
        {
            return Prefabs(path);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Sheets.ContainsKey(path) ? Sheets[path].OfType<T>().ToArray() : new T[0];
        }
    }
}
