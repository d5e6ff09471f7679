// Stand-in for the Unity engine's Transform and RectTransform: positions, rotations and scales through the parent chain.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value
                : Divide(parentTransform.rotation.inverse * (value - parentTransform.position), parentTransform.lossyScale);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>
        /// Read-only here, unlike Unity, where forward can also be set to turn the transform.
        /// </summary>
        public Vector3 forward => rotation * Vector3.forward;
        public Transform root => parentTransform == null ? this : parentTransform.root;

        /// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                localScale = value == null ? s : Divide(s, value.lossyScale);
                position = p;
                rotation = r;
                if (value != null && value.gameObject.inScene) gameObject.JoinScene();
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// <summary>A child by name, or a descendant by slash path.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return t;
        }
        public Transform FindChild(string path) => Find(path);

        public void DetachChildren()
        {
            foreach (var child in children.ToList()) child.parent = null;
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Equals localPosition, ignoring anchors and pivot, unlike Unity, where it is measured
        /// from the anchors.
        /// </summary>
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }
}
