// Stand-in for Unity's Transform and RectTransform: a plain tree where a world position is the
// parent's world position plus the local one, rotation is kept as Euler angles. Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Vector3 localEulerValue;
        internal Vector3 localScaleValue = new Vector3(1, 1, 1);

        internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }

        public Vector3 position
        {
            // A world position is the plain sum of local positions up the chain; Unity also
            // applies each parent's rotation and scale, which this ignores.
            get { return parentTransform == null ? localPositionValue : parentTransform.position + localPositionValue; }
            set { localPositionValue = parentTransform == null ? value : value - parentTransform.position; }
        }

        internal Vector3 worldEuler { get { return parentTransform == null ? localEulerValue : parentTransform.worldEuler + localEulerValue; } }

        public Vector3 localEulerAngles { get { return Quaternion.Normalized(localEulerValue); } set { localEulerValue = value; } }

        public Vector3 eulerAngles
        {
            get { return Quaternion.Normalized(worldEuler); }
            set { localEulerValue = parentTransform == null ? value : value - parentTransform.worldEuler; }
        }

        public Quaternion localRotation { get { return Quaternion.Euler(localEulerValue.x, localEulerValue.y, localEulerValue.z); } set { localEulerValue = value.eulerAngles; } }
        public Quaternion rotation { get { Vector3 e = worldEuler; return Quaternion.Euler(e.x, e.y, e.z); } set { eulerAngles = value.eulerAngles; } }

        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentTransform == null ? new Vector3(1, 1, 1) : parentTransform.lossyScale;
                return new Vector3(s.x * localScaleValue.x, s.y * localScaleValue.y, s.z * localScaleValue.z);
            }
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Vector3 euler = worldEuler;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                eulerAngles = euler;
            }
            if (go.activeInHierarchy) Engine.Activated(go);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string n) { return Find(n); }

        public Transform GetChild(int index) { return children[index]; }

        public void SetAsFirstSibling() { MoveSibling(0); }

        public void SetAsLastSibling() { MoveSibling(-1); }

        void MoveSibling(int index)
        {
            // A root object keeps its place here, whereas Unity reorders root objects among the
            // scene's roots.
            if (parentTransform == null) return;
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(index < 0 ? siblings.Count : index, this);
        }

        public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }

        /// <summary>
        /// relativeTo is ignored and the angles are simply added to the local Euler values; in
        /// Unity Space.World rotates about the world axes instead.
        /// </summary>
        public void Rotate(float x, float y, float z, Space relativeTo) { localEulerValue = localEulerValue + new Vector3(x, y, z); }

        public void Translate(Vector3 translation) { Translate(translation.x, translation.y, translation.z); }

        // Space.Self: the move follows the object's own rotation about z.
        public void Translate(float x, float y, float z)
        {
            float angle = worldEuler.z * Mathf.Deg2Rad;
            float c = Mathf.Cos(angle), s = Mathf.Sin(angle);
            position = position + new Vector3(x * c - y * s, x * s + y * c, z);
        }
    }

    public sealed class RectTransform : Transform
    {
        Vector2 sizeDeltaValue;
        internal Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 sizeDelta { get { return sizeDeltaValue; } set { sizeDeltaValue = value; } }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - new Vector2(sizeDeltaValue.x * pivot.x, sizeDeltaValue.y * pivot.y); }
            set
            {
                Vector2 max = offsetMax;
                sizeDeltaValue = new Vector2(max.x - value.x, max.y - value.y);
                anchoredPosition = new Vector2(value.x + sizeDeltaValue.x * pivot.x, value.y + sizeDeltaValue.y * pivot.y);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + new Vector2(sizeDeltaValue.x * (1 - pivot.x), sizeDeltaValue.y * (1 - pivot.y)); }
            set
            {
                Vector2 min = offsetMin;
                sizeDeltaValue = new Vector2(value.x - min.x, value.y - min.y);
                anchoredPosition = new Vector2(min.x + sizeDeltaValue.x * pivot.x, min.y + sizeDeltaValue.y * pivot.y);
            }
        }
    }
}
