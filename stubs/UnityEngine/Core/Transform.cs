// Stand-in for the Unity engine's Transform: position, rotation and scale of an object, and its
// place in the hierarchy (parent, ordered children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Vector3 m_LocalPosition;
        private Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Matrix4x4 localToWorldMatrix
        {
            get { return Matrix4x4.TRS(position, rotation, LossyScale()); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Host.SetParent(this, parent, worldPositionStays);
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException in this stub,
            // where Unity throws a UnityException instead.
            return m_Children[index];
        }

        /// <summary>The child with that name, or the descendant at the path "a/b"; inactive ones too.</summary>
        public Transform Find(string n)
        {
            Transform tNode = this;
            foreach (string tPart in n.Split('/'))
            {
                Transform tNext = null;
                foreach (Transform tChild in tNode.m_Children)
                {
                    if (tChild.name == tPart)
                    {
                        tNext = tChild;
                        break;
                    }
                }
                if (tNext == null)
                {
                    return null;
                }
                tNode = tNext;
            }
            return tNode;
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 tLocal = Quaternion.Inverse(rotation) * (position - this.position);
            Vector3 tScale = LossyScale();
            return new Vector3(Divide(tLocal.x, tScale.x), Divide(tLocal.y, tScale.y), Divide(tLocal.z, tScale.z));
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion tRotation = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                m_LocalRotation = m_LocalRotation * tRotation;
            }
            else
            {
                rotation = tRotation * rotation;
            }
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place in this stub, while Unity reorders it among the
            // scene's root objects.
            if (m_Parent == null)
            {
                return;
            }
            List<Transform> tSiblings = m_Parent.m_Children;
            tSiblings.Remove(this);
            tSiblings.Insert(System.Math.Max(0, System.Math.Min(index, tSiblings.Count)), this);
        }

        public IEnumerator GetEnumerator()
        {
            // Walks a copy of the child list taken at this call, so children added, removed or
            // reordered during a foreach do not change what is visited; Unity's enumerator reads
            // the live children by index.
            return new List<Transform>(m_Children).GetEnumerator();
        }

        internal Vector3 TransformPoint(Vector3 aPosition)
        {
            return position + rotation * Vector3.Scale(LossyScale(), aPosition);
        }

        internal Vector3 LossyScale()
        {
            return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.LossyScale(), m_LocalScale);
        }

        internal bool IsBelow(Transform aNode)
        {
            for (Transform tNode = this; tNode != null; tNode = tNode.m_Parent)
            {
                if (tNode == aNode)
                {
                    return true;
                }
            }
            return false;
        }

        private static float Divide(float aValue, float aScale)
        {
            return aScale == 0f ? 0f : aValue / aScale;
        }
    }
}
