// Stand-in for Unity's Transform, RectTransform and RectTransformUtility (UnityEngine): an in-memory position/rotation/scale hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 localPositionValue;
        Quaternion localRotationValue = Quaternion.identity;
        Vector3 localScaleValue = Vector3.one;
        Transform parentValue;
        internal List<Transform> children = new List<Transform>();

        public Transform() { }

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
        public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value; }
        public Vector3 localScale { get => localScaleValue; set => localScaleValue = value; }

        public Vector3 position
        {
            get => parentValue is null ? localPositionValue : parentValue.TransformPoint(localPositionValue);
            set => localPositionValue = parentValue is null ? value : parentValue.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentValue is null ? localRotationValue : parentValue.rotation * localRotationValue;
            set => localRotationValue = parentValue is null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotationValue.eulerAngles; set => localRotationValue = Quaternion.Euler(value); }

        // Product of the local scales up the chain (rotation skew ignored, as Unity's lossyScale does).
        public Vector3 lossyScale => parentValue is null ? localScaleValue : Mul(parentValue.lossyScale, localScaleValue);

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotationValue = Quaternion.Normalize(localRotationValue * Quaternion.Euler(xAngle, yAngle, zAngle));
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPositionValue + localRotationValue * Mul(localScaleValue, p);
            return parentValue is null ? v : parentValue.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = parentValue is null ? p : parentValue.InverseTransformPoint(p);
            return Div(Quaternion.Inverse(localRotationValue) * (v - localPositionValue), localScaleValue);
        }

        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

        public Transform parent
        {
            get => parentValue;
            set
            {
                if (ReferenceEquals(value, parentValue)) return;
                for (Transform t = value; !(t is null); t = t.parentValue)
                    if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make a transform a child of itself or of its own children"); return; }
                Vector3 pos = position, scale = lossyScale;
                Quaternion rot = rotation;
                Detach();
                parentValue = value;
                if (!(value is null)) value.children.Add(this);
                position = pos;
                rotation = rot;
                localScaleValue = value is null ? scale : Div(scale, value.lossyScale);
            }
        }

        public void SetParent(Transform p) { parent = p; }

        internal void Detach()
        {
            if (!(parentValue is null)) parentValue.children.Remove(this);
            parentValue = null;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.gameObject.name == part) { next = c; break; }
                if (next is null) return null;
                t = next;
            }
            return t;
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (!(t.parentValue is null)) t = t.parentValue;
                return t;
            }
        }

        static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static Vector3 Div(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }

    // Anchors are taken as one point at the parent's pivot: anchoredPosition is localPosition's x and y.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }

    public static class RectTransformUtility
    {
        // The screen is taken as world space (an overlay canvas): the point in the rect's local
        // space, relative to its pivot. The camera is not needed.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Always returns true; Unity returns false when the ray from the screen point misses
            // the plane of the rect.
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }
    }
}
