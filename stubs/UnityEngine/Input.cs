// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
// Input is fed by the host (Engine.Pointer, Engine.Key); mouse and drag messages go out as Unity sends them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97 }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition { get; private set; }
        static bool held, wasHeld, down, up;
        static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static GameObject mouseTarget;
        static GameObject dragTarget;
        static bool dragging;
        static Vector3 pressPosition;

        /// <summary>Host: where the pointer is, and whether the button is held, from the next frame on.</summary>
        public static void SetPointer(Vector2 screen, bool buttonHeld) { mousePosition = screen; held = buttonHeld; }
        /// <summary>Host: the key is down for the next frame.</summary>
        public static void PressKey(KeyCode key) { queued.Add(key); }

        internal static void Reset()
        {
            held = wasHeld = down = up = dragging = false;
            queued.Clear(); pressed.Clear(); mouseTarget = dragTarget = null;
            mousePosition = Vector3.zero;
        }

        internal static void BeginFrame()
        {
            down = held && !wasHeld;
            up = !held && wasHeld;
            wasHeld = held;
            pressed.Clear();
            pressed.UnionWith(queued);
            queued.Clear();
        }

        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        /// <summary>The object under the pointer: the nearest enabled collider, 3D or 2D, along the main camera's ray.</summary>
        internal static GameObject UnderPointer()
        {
            Camera cam = Camera.main;
            if (cam == null) return null;
            Ray ray = cam.ScreenPointToRay(mousePosition);
            GameObject best = null;
            float bestDistance = float.PositiveInfinity;
            if (Physics.Raycast(ray, out RaycastHit hit)) { best = hit.collider.gameObject; bestDistance = hit.distance; }
            Collider2D c2 = Physics2D.At(ray.origin);
            if (c2 != null && Vector3.Dot(c2.transform.position - ray.origin, ray.direction) < bestDistance) best = c2.gameObject;
            return best;
        }

        static void Send(GameObject go, string message)
        {
            if (go == null || go.destroyed || !go.activeInHierarchy) return;
            // Sent like SendMessage: disabled scripts of an active object get the mouse messages too.
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) if (!mb.destroyed) mb.Call(message);
        }

        static T Handler<T>(GameObject go) where T : class
        {
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components)
                    if (c is T h && !c.destroyed && (!(c is Behaviour b) || b.enabled)) return h;
            return null;
        }

        internal static void SendMouseEvents()
        {
            if (down)
            {
                mouseTarget = UnderPointer();
                Send(mouseTarget, "OnMouseDown");
                dragTarget = mouseTarget;
                dragging = false;
                pressPosition = mousePosition;
            }
            else if (held && mouseTarget != null)
            {
                Send(mouseTarget, "OnMouseDrag");
            }
            var data = new PointerEventData { position = mousePosition };
            if (held && !down && dragTarget != null && !dragging && mousePosition != pressPosition)
            {
                dragging = true;
                Handler<IBeginDragHandler>(dragTarget)?.OnBeginDrag(data);
            }
            if (held && dragging && dragTarget != null) Handler<IDragHandler>(dragTarget)?.OnDrag(data);
            if (up)
            {
                if (mouseTarget != null) Send(mouseTarget, "OnMouseUp");
                if (dragging && dragTarget != null) Handler<IEndDragHandler>(dragTarget)?.OnEndDrag(data);
                mouseTarget = dragTarget = null;
                dragging = false;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
