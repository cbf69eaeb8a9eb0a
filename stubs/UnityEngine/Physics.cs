// Stand-in for Unity's physics queries and scene components: colliders as boxes, raycasts against
// them, Rigidbody (kept values, no simulation), LayerMask, Camera, audio, Renderer and Material.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 center;
        internal virtual Vector3 Size { get { return Vector3.one; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Size { get { return size; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        /// <summary>
        /// The capsule is measured as a plain box upright along y, with no rounded ends and no
        /// choice of axis, whereas Unity's capsule has round caps and a direction setting.
        /// </summary>
        internal override Vector3 Size { get { return new Vector3(2 * radius, height, 2 * radius); } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float drag, angularDrag;
        public Vector3 velocity;
        /// <summary>
        /// Adds the force straight to velocity, with no mass or time step, whereas Unity's default
        /// force mode scales it by mass and the physics step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        /// <summary>Reads the layer table that the host fills (Engine.Layers).</summary>
        public static int NameToLayer(string name) { return Array.IndexOf(Engine.Layers, name); }
    }

    public static class Physics
    {
        const int DefaultMask = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            return Raycast(new Ray(origin, direction), out hit, maxDistance, DefaultMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
        }

        /// <summary>Meets the nearest enabled collider, as an axis-aligned box, of an active object in the mask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default(RaycastHit);
            float best = maxDistance;
            foreach (var c in Engine.Active().Where(g => (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<Collider>()))
            {
                if (!c.enabled || c.marked || c.Dead) continue;
                var t = c.transform;
                var s = c.Size;
                var scale = t.lossyScale;
                var mid = t.position + t.rotation * Vector3.Scale(c.center, scale);
                var size = Vector3.Scale(s, scale);
                var half = new Vector3(Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int axis = 0;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = Get(ray.origin, i) - Get(mid, i), d = Get(ray.direction, i), h = Get(half, i);
                    if (Math.Abs(d) < 1e-9) { miss = Math.Abs(o) > h; continue; }
                    float t1 = (-h - o) / d, t2 = (h - o) / d;
                    if (t1 > t2) { var tmp = t1; t1 = t2; t2 = tmp; }
                    if (t1 > near) { near = t1; axis = i; }
                    far = Math.Min(far, t2);
                }
                if (miss || near > far || near < 0 || near > best) continue;
                best = near;
                var normal = new float[3];
                normal[axis] = -Math.Sign(Get(ray.direction, axis));
                hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near, normal = new Vector3(normal[0], normal[1], normal[2]) };
            }
            return hit.collider != null;
        }

        static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Engine.Active().Where(g => g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float aspect = (float)Screen.width / Screen.height;
            // The ray starts at the camera's position, and the z of p is ignored, whereas Unity
            // starts the ray on the camera's near plane.
            var local = new Vector3((p.x / Screen.width * 2 - 1) * tan * aspect, (p.y / Screen.height * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, whereas Unity clears it by itself when the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Does nothing here, whereas Unity makes a temporary audio source at the position that
        /// plays the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material(string name) { this.name = name; }
        public Material(Material source) { name = source.name; foreach (var kv in source.colors) colors[kv.Key] = kv.Value; }
        public void SetColor(string property, Color color) { colors[property] = color; }
        public Color GetColor(string property) { return colors.TryGetValue(property, out var c) ? c : new Color(0, 0, 0, 0); }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        bool own;

        /// <summary>The renderer's own copy, made on first use.</summary>
        public Material material
        {
            get
            {
                if (!own && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); own = true; }
                return sharedMaterial;
            }
        }
    }
}
