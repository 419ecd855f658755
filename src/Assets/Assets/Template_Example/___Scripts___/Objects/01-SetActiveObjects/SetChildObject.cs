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
            elment[currentIndex].child.SetParent(elment[currentIndex].parent);
        }

        public void OutChild(int index)
        {
            elment[currentIndex].child.SetParent(null);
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
