// Stands in for the Unity engine: Transform and RectTransform. A child's world position is its
// parent's position plus its local position; rotations are kept as Euler angles.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike Unity, where a child's world
            // position is also rotated and scaled by its parents.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(Vector3 eulers) { rotation = Quaternion.Euler(rotation.eulerAngles + eulers); }

        internal void Take(Transform old)
        {
            localScale = old.localScale;
            rotation = old.rotation;
            parent = old.parent;
            localPosition = old.localPosition;
            old.parent = null;
        }
    }

    public class RectTransform : Transform
    {
        // The size the host sets; the world corners lie around the position.
        public Vector2 sizeDelta;

        // Bottom-left, top-left, top-right, bottom-right.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Vector3 p = position, h = new Vector3(sizeDelta.x / 2, sizeDelta.y / 2, 0);
            fourCornersArray[0] = new Vector3(p.x - h.x, p.y - h.y, p.z);
            fourCornersArray[1] = new Vector3(p.x - h.x, p.y + h.y, p.z);
            fourCornersArray[2] = new Vector3(p.x + h.x, p.y + h.y, p.z);
            fourCornersArray[3] = new Vector3(p.x + h.x, p.y - h.y, p.z);
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return worldPoint; }
    }
}
