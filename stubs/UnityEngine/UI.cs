// Stand-in for Unity's UI components (UnityEngine.UI) and events (UnityEngine.Events): plain
// holders of what the scripts set, since nothing is drawn here.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
    }

    public class ScrollRect : Component
    {
        public bool vertical;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);

        /// <summary>Each listener runs as script code does: what it throws is logged.</summary>
        public void Invoke()
        {
            foreach (var call in listeners) Engine.Guard(() => call());
        }
    }
}
