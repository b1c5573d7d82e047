// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
// An orthographic camera: screen pixels map linearly to the world rectangle it sees.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public float aspect { get { return (float)Screen.width / Screen.height; } }
        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float u = UnitsPerPixel;
            Vector3 local = new Vector3((p.x - Screen.width / 2f) * u, (p.y - Screen.height / 2f) * u, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float u = UnitsPerPixel;
            return new Vector3(local.x / u + Screen.width / 2f, local.y / u + Screen.height / 2f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
        }

        /// <summary>The world box this camera sees, between its clip planes.</summary>
        internal Bounds View
        {
            get
            {
                Vector3 a = ViewportToWorldPoint(new Vector3(0f, 0f, nearClipPlane)), b = ViewportToWorldPoint(new Vector3(1f, 1f, farClipPlane));
                Bounds v = new Bounds(a, Vector3.zero);
                v.Encapsulate(b);
                return v;
            }
        }
    }
}
