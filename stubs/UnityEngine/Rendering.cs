// Stand-in for the engine's rendering and audio components (UnityEngine): they hold their state;
// nothing is drawn or played. Art and sound are blank placeholders.
using System;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal Texture2D() { }
        /// <summary>Takes the size from a PNG's header; other data leaves the texture as it was.</summary>
        public bool LoadImage(byte[] data)
        {
            // JPEG data returns false here, unlike Unity, which loads JPEG as well as PNG.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        internal Vector3[] points = new Vector3[2];
        public int positionCount { get { return points.Length; } set { Array.Resize(ref points, value); } }
        public void SetPosition(int index, Vector3 position)
        {
            // An index at or past positionCount grows the array here, unlike Unity, which rejects
            // the call with an error.
            if (index >= points.Length) Array.Resize(ref points, index + 1);
            points[index] = position;
        }
        public Vector3 GetPosition(int index) { return points[index]; }
    }

    /// <summary>A perspective camera looking along its forward axis over Screen.width x height.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main
        {
            get
            {
                foreach (var go in EngineLoop.AllObjects())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
            Vector3 d = new Vector3((pos.x / Screen.width * 2 - 1) * w, (pos.y / Screen.height * 2 - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
        /// <summary>z is the distance along the camera's forward axis.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 pos)
        {
            Ray r = ScreenPointToRay(pos);
            float along = Vector3.Dot(r.direction, transform.forward);
            return r.origin + r.direction * (pos.z / along);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
            return new Vector3((l.x / l.z / w + 1) / 2 * Screen.width, (l.y / l.z / h + 1) / 2 * Screen.height, l.z);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }
}
