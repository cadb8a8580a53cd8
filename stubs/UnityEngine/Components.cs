// Stands in for the Unity engine's built-in components: renderers, sprites, sound, particles,
// colliders and the camera. Nothing is drawn or heard; each keeps the state the scripts read.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material own;

        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }

        // A sprite is one unit square, scaled by the object's scale and centred on its position.
        public Bounds bounds
        {
            get
            {
                Vector3 p = transform.position, s = transform.localScale;
                Vector3 h = new Vector3(Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, 0);
                return new Bounds { min = p - h, max = p + h };
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = new Color(1, 1, 1, 1);

        public bool flipX { get; set; }

        public bool flipY { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    // There are no clips: a source plays until it is stopped; time is how long it has played.
    public class AudioSource : Behaviour
    {
        float started;

        public bool isPlaying { get; private set; }

        public float time { get { return isPlaying ? Time.time - started : 0; } }

        public void Play()
        {
            isPlaying = true;
            started = Time.time;
        }

        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class BoxCollider : Behaviour
    {
    }

    public class BoxCollider2D : Behaviour
    {
    }

    // An orthographic camera whose screen points are world points.
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}
