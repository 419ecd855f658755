/*
 * Moves transforms in and out of parents: each Elment entry pairs a child with a parent, and the
 * index picks which pair to act on.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class SetChildObject : MonoBehaviour
    {
        public Elment[] elment;
        public int currentIndex;

        public void SetChildTo(int index)
        {
            elment[index].child.SetParent(elment[index].parent);
        }

        public void OutChild(int index)
        {
            // A null parent makes the child a scene root, and SetParent keeps its world position
            // by default.
            elment[index].child.SetParent(null);
        }

        [ContextMenu("Test Set Child")]
        public void TestSetChild()
        {
            SetChildTo(currentIndex);
        }

        [ContextMenu("Test Set Exit Child")]
        public void TestExitChild()
        {
            OutChild(currentIndex);
        }
    }
}
