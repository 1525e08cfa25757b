// Stand-in for the Unity engine's built-in components: camera, colliders (trigger overlap only)
// and components that only keep state (animation, audio, renderer, particles).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>
        /// Overlap uses world positions alone, ignoring rotation and scale, unlike Unity, whose
        /// collider bounds follow the transform.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            if (this is SphereCollider a && other is SphereCollider b)
                return Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
            if (this is BoxCollider x && other is BoxCollider y)
            {
                Vector3 d = x.Center - y.Center, s = (x.size + y.size) / 2;
                return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
            }
            var sphere = (SphereCollider)(this is SphereCollider ? this : other);
            var box = (BoxCollider)(this is BoxCollider ? this : other);
            Vector3 p = sphere.transform.position, c = box.Center, h = box.size / 2;
            var closest = new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
            return Vector3.Distance(p, closest) < sphere.radius;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal Vector3 Center => transform.position + center;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string state;

        public void Play(string stateName) => state = stateName;
        public void SetBool(string parameter, bool value) => bools[parameter] = value;
        public bool GetBool(string parameter) => bools.TryGetValue(parameter, out var v) && v;
        public void StopPlayback() { }
    }

    public class Animation : Behaviour
    {
        public string clip;

        public bool Play(string animation)
        {
            clip = animation;
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class ParticleEmitter : Component
    {
        public void Emit() { }
    }

    public class Texture2D : Object { }
}
