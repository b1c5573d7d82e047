// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
// UI as data: texts, images, buttons whose onClick the scene wires, and a grid layout that places cells.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) { listeners.Add(call); }
        public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }

        /// <summary>Instantiate gives the copy its own event; a listener on a script inside the copied tree calls the copy's script, as Unity remaps the inspector's calls.</summary>
        internal UnityEvent CopyFor(Func<Delegate, Delegate> remap)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
            foreach (Action a in listeners) copy.listeners.Add((Action)remap(a));
            return copy;
        }
    }

    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) { listeners.Add(call); }
        public void Invoke(T value) { foreach (Action<T> a in listeners.ToArray()) a(value); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on = true;
        public bool isOn
        {
            get { return on; }
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public class RectOffset
    {
        public int left, top;
    }

    /// <summary>Places its active children, in order, in rows of constraintCount cells, left to right and top down, in its own local units.</summary>
    public class GridLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing;
        public int constraintCount = 1;

        internal void Layout()
        {
            int i = 0;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeSelf) continue;
                int col = i % Math.Max(1, constraintCount), row = i / Math.Max(1, constraintCount);
                child.localPosition = new Vector3(padding.left + col * (cellSize.x + spacing.x) + cellSize.x / 2f,
                    -(padding.top + row * (cellSize.y + spacing.y) + cellSize.y / 2f), child.localPosition.z);
                i++;
            }
        }
    }
}
