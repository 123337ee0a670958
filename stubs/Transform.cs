// Stand-in for Unity's Transform and RectTransform: the object tree, a position and scale, and the
// anchored layout fields of UI objects, with rect worked out from the parent's rect.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        /// <summary>
        /// A single world position, so moving a parent does not move its children here, unlike
        /// Unity's Transform.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;

        public Transform parent { get { return parentField; } set { SetParent(value); } }

        internal Transform parentTransform
        {
            set
            {
                parentField?.children.Remove(this);
                parentField = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// worldPositionStays is ignored, whereas Unity given false keeps the local position, so
        /// the world position can change.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            parentTransform = p;
            GameObject.Refresh(gameObject);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public int GetSiblingIndex() { return parentField == null ? 0 : parentField.children.IndexOf(this); }

        public void SetAsFirstSibling()
        {
            if (parentField == null)
                return;
            parentField.children.Remove(this);
            parentField.children.Insert(0, this);
        }
    }

    /// <summary>
    /// The pivot is always the centre, so the offsets are derived from anchoredPosition and
    /// sizeDelta.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100, 100);

        public Vector2 offsetMin
        {
            get { return anchoredPosition - sizeDelta * 0.5f; }
            set { SetOffsets(value, offsetMax); }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + sizeDelta * 0.5f; }
            set { SetOffsets(offsetMin, value); }
        }

        void SetOffsets(Vector2 min, Vector2 max)
        {
            sizeDelta = max - min;
            anchoredPosition = (min + max) * 0.5f;
        }

        public Rect rect
        {
            get
            {
                var parentRect = parent as RectTransform;
                if (parentRect == null)
                    return new Rect(sizeDelta.x, sizeDelta.y);
                var size = parentRect.rect.size;
                return new Rect(size.x * (anchorMax.x - anchorMin.x) + sizeDelta.x, size.y * (anchorMax.y - anchorMin.y) + sizeDelta.y);
            }
        }
    }

    public struct Rect
    {
        public float width;
        public float height;

        public Rect(float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        public Vector2 size { get { return new Vector2(width, height); } }
    }
}
