// Stand-in for Unity's UI widgets and events (UnityEngine.UI, UnityEngine.Events) and its scene
// manager (UnityEngine.SceneManagement), for the members the scripts call.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class InputField : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;

        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Slider : Component
    {
        private float current;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        // As in Unity, a new value raises onValueChanged.
        public float value
        {
            get { return current; }
            // Unlike Unity, which clamps the value to the slider's minimum and maximum, this stub
            // stores any float it is given.
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            if (calls != null)
            {
                calls();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void Invoke(T0 arg0)
        {
            if (calls != null)
            {
                calls(arg0);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        // The scene a script asked for; the host loads it after the frame.
        public static string Asked { get; set; }

        /// <summary>
        /// This stub ignores the mode and only records the name, whereas Unity's Single mode closes
        /// the open scenes.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Asked = sceneName;
        }
    }
}
