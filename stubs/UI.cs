// Stand-in for Unity's UI components (UnityEngine.UI and UnityEngine.Events): Button with its
// click event, Text, Image, ScrollRect and the layout components, holding the values the game sets.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        /// <summary>
        /// Clicks exist only as onClick.Invoke, which ignores interactable and enabled, whereas
        /// Unity's Button raises onClick only when clicked while interactable.
        /// </summary>
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1;
        public Color color = Color.white;
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition = 1;
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public float spacing;
    }

    public class LayoutElement : Behaviour
    {
        public float preferredHeight;
    }
}
