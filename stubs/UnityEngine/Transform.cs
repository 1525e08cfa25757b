// Stand-in for the Unity engine's Transform: world position is the parent's plus the local one;
// parent rotation and scale are not applied.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                SetParentRaw(value);
                position = world;
            }
        }

        internal void SetParentRaw(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        /// <summary>
        /// Translate always moves along the object's own axes; Unity's overloads can also take
        /// world space.
        /// </summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
    }
}
