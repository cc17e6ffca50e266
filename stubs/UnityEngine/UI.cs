// Stand-in for the Unity engine's UI components (Button, Text, Image, Dropdown, Slider,
// Scrollbar), its events and pointer handlers, and its scene manager.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the current frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.sceneName };
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    /// <summary>Base of the value controls: setting a new value fires onValueChanged.</summary>
    public class ValueControl<T, TEvent> : Behaviour where TEvent : UnityEvent<T>, new()
    {
        private T current;
        public TEvent onValueChanged = new TEvent();

        public T value
        {
            get { return current; }
            set
            {
                // The value is stored unclamped: Unity's Slider clamps it to its min and max, its
                // Scrollbar to 0 to 1, and its Dropdown to its option indices. This stub only
                // skips equal values before firing onValueChanged.
                if (EqualityComparer<T>.Default.Equals(current, value))
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Dropdown : ValueControl<int, Dropdown.DropdownEvent>
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }
    }

    public class Slider : ValueControl<float, Slider.SliderEvent>
    {
        public class SliderEvent : UnityEvent<float>
        {
        }
    }

    public class Scrollbar : ValueControl<float, Scrollbar.ScrollEvent>
    {
        public class ScrollEvent : UnityEvent<float>
        {
        }
    }
}
