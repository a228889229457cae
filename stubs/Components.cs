// Stand-in for UnityEngine's built-in components: Camera, Renderer, Collider, Physics, AudioSource, Animation and ParticleSystem.
using System.Collections.Generic;

namespace UnityEngine
{
    // An orthographic camera: a screen pixel is a ray along the camera's forward axis.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// Unity's Camera.main returns the first enabled camera tagged MainCamera; this stub
        /// returns the first enabled camera whatever its tag.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in Object.FindObjectsOfType(typeof(Camera)))
                    if (camera.enabled) return camera;
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

        /// <summary>
        /// This stub always casts parallel rays, as an orthographic camera does. Unity cameras are
        /// perspective unless set otherwise, and then the rays spread out from the eye.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, 0);
            return new Ray(transform.TransformPoint(local), transform.rotation * Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            return new Vector3(Screen.width / 2f + local.x * PixelsPerUnit, Screen.height / 2f + local.y * PixelsPerUnit, local.z);
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored; Unity allocates a texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Material
    {
        internal Renderer owner;
        Texture texture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;

        public Texture mainTexture
        {
            get { return texture; }
            set
            {
                if (value == texture) return;
                texture = value;
                if (!Player.building) Player.Report("texture " + owner.path + " " + (value ? value.name : "none"));
            }
        }

        /// <summary>
        /// The property name is ignored and the main texture offset is always set; Unity sets the
        /// named property.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public readonly Material material = new Material();

        public Renderer() { material.owner = this; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float t;
            if (!enabled || !gameObject.activeInHierarchy || !Hit(ray, out t) || t > distance) return false;
            hitInfo.collider = this;
            hitInfo.distance = t;
            hitInfo.point = ray.origin + ray.direction * t;
            return true;
        }

        internal abstract bool Hit(Ray ray, out float distance);
    }

    // A box in the object's own space, so it turns and grows with it.
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool Hit(Ray ray, out float distance)
        {
            Vector3 origin = transform.InverseTransformPoint(ray.origin);
            Vector3 direction = transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            distance = 0;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = Axis(origin, axis), d = Axis(direction, axis);
                float min = Axis(center, axis) - Axis(size, axis) / 2, max = Axis(center, axis) + Axis(size, axis) / 2;
                if (Mathf.Abs(d) < 1e-9f)
                {
                    if (o < min || o > max) return false;
                    continue;
                }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                if (t1 > t2) { float swap = t1; t1 = t2; t2 = swap; }
                if (t1 > near) near = t1;
                if (t2 < far) far = t2;
            }
            if (near > far || far < 0) return false;
            distance = near < 0 ? 0 : near;
            return true;
        }

        static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool any = false;
            foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
            {
                RaycastHit hit;
                if ((layerMask & (1 << collider.gameObject.layer)) == 0 || !collider.Raycast(ray, out hit, distance)) continue;
                if (!any || hit.distance < hitInfo.distance) hitInfo = hit;
                any = true;
            }
            return any;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float level = 1;
        double endOfClip = double.NegativeInfinity;
        double endOfShots = double.NegativeInfinity;
        bool playing;

        public float volume
        {
            get { return level; }
            set
            {
                if (isPlaying && (value == 0) != (level == 0)) Player.Report("sound " + path + (value == 0 ? " muted" : " unmuted"));
                level = value;
            }
        }

        public bool isPlaying
        {
            get { return (playing && (loop || Time.clock < endOfClip)) || Time.clock < endOfShots; }
        }

        public void Play()
        {
            playing = true;
            endOfClip = Time.clock + (clip ? clip.length : 0);
            Started(clip);
        }

        public void PlayOneShot(AudioClip shot)
        {
            double end = Time.clock + (shot ? shot.length : 0);
            if (end > endOfShots) endOfShots = end;
            Started(shot);
        }

        void Started(AudioClip sound)
        {
            Player.Report("sound " + path + " " + (sound ? sound.name : "none") + (level == 0 ? " muted" : ""));
        }

        public void Stop()
        {
            if (isPlaying) Player.Report("sound " + path + " stopped");
            playing = false;
            endOfShots = double.NegativeInfinity;
        }
    }

    public enum WrapMode { Default, Once, Loop, ClampForever }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal WrapMode wrap;
        internal bool playing;
        internal double startedAt;

        public bool enabled;

        public float time
        {
            get { return playing ? (float)(Time.clock - startedAt) : 0; }
            set { startedAt = Time.clock - value; }
        }

        internal bool running { get { return playing && (wrap != WrapMode.Once || Time.clock - startedAt < clip.length); } }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode = WrapMode.Once;

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            states[newName] = new AnimationState { clip = clip };
        }

        public AnimationState this[string name] { get { return states[name]; } }

        public AnimationClip GetClip(string name)
        {
            AnimationState state;
            return states.TryGetValue(name, out state) ? state.clip : null;
        }

        public int GetClipCount() { return states.Count; }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState state in states.Values)
                    if (state.running) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState state;
            return states.TryGetValue(name, out state) && state.running;
        }

        public bool Play(string name)
        {
            AnimationState state;
            if (!states.TryGetValue(name, out state)) return false;
            if (state.running) return true;
            foreach (AnimationState other in states.Values) other.playing = false;
            state.playing = true;
            state.wrap = wrapMode;
            state.startedAt = Time.clock;
            Player.Report("animation " + path + " " + name);
            return true;
        }

        /// <summary>
        /// This stub switches at once; Unity's CrossFade blends into the clip over 0.3 seconds by
        /// default.
        /// </summary>
        public void CrossFade(string name) { Play(name); }

        public void Stop()
        {
            if (isPlaying) Player.Report("animation " + path + " stopped");
            foreach (AnimationState state in states.Values) state.playing = false;
        }

        /// <summary>
        /// Does nothing and returns true; Unity's Sample applies the current animation state at
        /// once and returns nothing.
        /// </summary>
        public bool Sample() { return true; }
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float startSize = 1;
        public float startSpeed = 5;
        public float duration = 5;
        bool playing;
        double startedAt;

        public bool isPlaying { get { return playing && (loop || Time.clock - startedAt < duration); } }

        public void Play(bool withChildren)
        {
            if (!isPlaying) Player.Report("particles " + path);
            playing = true;
            startedAt = Time.clock;
            if (withChildren) foreach (ParticleSystem child in Children()) child.Play(true);
        }

        public void Stop(bool withChildren)
        {
            if (isPlaying) Player.Report("particles " + path + " stopped");
            playing = false;
            if (withChildren) foreach (ParticleSystem child in Children()) child.Stop(true);
        }

        IEnumerable<ParticleSystem> Children()
        {
            foreach (Transform child in transform.children)
                if (child.particleSystem) yield return child.particleSystem;
        }
    }
}
