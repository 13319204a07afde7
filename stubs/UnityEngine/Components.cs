// Stand-in for the Unity engine's built-in components (camera, audio, animation, physics,
// rendering). Nothing is drawn or heard: each remembers what it was told, so the host can show it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() => played.Add(clip);
        /// <summary>
        /// volumeScale is ignored and the clip is only recorded, unlike Unity, which plays it at
        /// the scaled volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("Sound " + clip?.name + " at " + position);

        internal override Component CopyTo(GameObject owner) => owner.AddCopy(new AudioSource { clip = clip });
    }

    public class Animation : Behaviour
    {
        public string playing;

        public void Play(string animation) => playing = animation;
        public void CrossFade(string animation) => playing = animation;
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which resets the named animation's time to its
        /// start.
        /// </summary>
        public void Rewind(string animation) { }
        public void Stop() => playing = null;
    }

    public class Animator : Behaviour
    {
        public bool applyRootMotion;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    // A box of the given size, centred on its transform and aligned to the world axes.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal Vector3 min => transform.position - size / 2;
        internal Vector3 max => transform.position + size / 2;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;

        /// <summary>
        /// Velocity changes at once by force times frame time divided by mass, unlike Unity's
        /// default ForceMode.Force, which applies the force during the next physics step using the
        /// fixed time step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * (Engine.FrameTime / mass);
    }

    public class CharacterController : Component
    {
        public float height = 2;
        public Vector3 center;
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : default;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component CopyTo(GameObject owner)
        {
            var r = (Renderer)base.CopyTo(owner);
            r.material = new Material();
            return r;
        }
    }

    public class MeshRenderer : Renderer { }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        // The nearest box on the ray; a box that the ray starts inside is passed over.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            var d = direction.normalized;
            float best = maxDistance;
            foreach (var c in Engine.Live().OfType<Collider>())
            {
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                var normal = Vector3.zero;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    if (System.MathF.Abs(d[k]) < 1e-6f)
                    {
                        miss = origin[k] < c.min[k] || origin[k] > c.max[k];
                        continue;
                    }
                    float t1 = (c.min[k] - origin[k]) / d[k], t2 = (c.max[k] - origin[k]) / d[k];
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > near)
                    {
                        near = t1;
                        normal = new Vector3(k == 0 ? -System.MathF.Sign(d.x) : 0, k == 1 ? -System.MathF.Sign(d.y) : 0, k == 2 ? -System.MathF.Sign(d.z) : 0);
                    }
                    far = System.MathF.Min(far, t2);
                    miss = near > far;
                }
                if (miss || near <= 0 || near > best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c, point = origin + d * near, normal = normal };
            }
            return hitInfo.collider != null;
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            for (int k = 0; k < 3; k++)
                if (a.max[k] < b.min[k] || b.max[k] < a.min[k]) return false;
            return true;
        }
    }
}
