// Stands in for the Unity engine: Transform and RectTransform. World values simply add up the
// parents' local ones (no rotation or scale of the space).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
        }

        public Transform parent => parentTransform;

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (parentTransform == newParent)
                return;
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            else if (!gameObject.destroyed)
                Engine.roots.Add(gameObject);
            // Only the position is kept here, while local Euler angles and scale stay as they
            // were, so the world angles change; Unity also keeps the world rotation and scale.
            if (worldPositionStays)
                position = world;
            gameObject.ActivationChanged(was);
        }
    }

    public class RectTransform : Transform
    {
    }
}
