// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
// Rendering as data only: what would be drawn, where, and whether the camera sees it.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        [System.NonSerialized] Material instance;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        /// <summary>This renderer's own copy of its material, made on first use as Unity does.</summary>
        public Material material
        {
            get { if (instance == null) instance = new Material(sharedMaterial); return instance; }
        }

        protected virtual Vector3 LocalSize { get { return new Vector3(1f, 1f, 0f); } }
        public Bounds bounds { get { return Physics.Box(transform, Vector3.zero, LocalSize); } }
        public bool isVisible
        {
            get { Camera c = Camera.main; return enabled && gameObject.activeInHierarchy && c != null && c.View.Intersects(bounds); }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        protected override Vector3 LocalSize
        {
            get { if (sprite == null) return Vector3.zero; Vector2 s = sprite.size; return new Vector3(s.x, s.y, 0f); }
        }
    }

    public enum FontStyle { Normal }

    public class TextMesh : Component
    {
        public string text = "";
        public FontStyle fontStyle;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>Remembers the state it was told to play; nothing is animated.</summary>
    public class Animator : Behaviour
    {
        string state;
        public void Play(string stateName) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }
}
