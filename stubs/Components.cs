// Stand-in for the Unity components that src/ uses: colliders, rigidbody, renderers, materials,
// animation. They hold the state that the scripts set; nothing is rendered or simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }
    public class CapsuleCollider : Collider { }
    public class CharacterController : Collider
    {
        // Set by the host, as physics would.
        public bool isGrounded { get; set; }
    }
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
    }
    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props;
        public Material() { props = new Dictionary<string, object>(); }
        internal Material(Material m) { name = m.name; props = new Dictionary<string, object>(m.props); }
        internal T Get<T>(string p) => props.TryGetValue(p, out var v) ? (T)v : default;
        public bool HasProperty(string p) => props.ContainsKey(p);
        public void SetColor(string p, Color c) => props[p] = c;
        public void SetFloat(string p, float f) => props[p] = f;
        public void SetMatrix(string p, Matrix4x4 m) => props[p] = m;
        public void SetTextureOffset(string p, Vector2 o) => props[p] = o;
        public Vector2 GetTextureOffset(string p) => Get<Vector2>(p);
        // Read back by the host.
        public Color GetColor(string p) => Get<Color>(p);
        public float GetFloat(string p) => Get<float>(p);
        public Matrix4x4 GetMatrix(string p) => Get<Matrix4x4>(p);
    }

    public class Renderer : Component
    {
        bool own;
        public Material[] sharedMaterials { get; set; } = new Material[0];
        public Material sharedMaterial { get => sharedMaterials.FirstOrDefault(); set => sharedMaterials = new[] { value }; }
        // The first use gives this renderer its own copies.
        public Material[] materials
        {
            get
            {
                if (!own) { own = true; sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray(); }
                return sharedMaterials;
            }
        }
    }
    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }
    public class Sprite : Object { }

    public class AnimationClip : Object { }
    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        // The state last played and the normalized time it started at, read by the host.
        public string state { get; private set; } = "";
        public float stateTime { get; private set; }
        public void Play(string stateName) => Play(stateName, -1, 0);
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateTime = normalizedTime; }
        /// <summary>
        /// Gives one clip named after the last state played, or an empty name before any Play;
        /// Unity reports the clips actually playing.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new[] { new AnimatorClipInfo { clip = new AnimationClip { name = state } } };
    }
    public class AnimationState
    {
        public float speed { get; set; } = 1;
    }
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>
        /// An unknown clip name gets a new state with speed 1 here, where Unity returns null.
        /// </summary>
        public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();
    }
}
