/*
 * Adjusts a stirring rod's drag rotation. Start saves the initial rotation from RotateWhenDrag.
 * ChangeInitRotate swaps in updateRotateValues, and ResetInitRotate restores the saved value,
 * first detaching the rod from its parent when resetParent is set. A click at instruction index 12
 * turns repositioning on.
 */
using Template;
using UnityEngine;

namespace The_relationship_of_the_cooling {
    public class StirRodEvent : MonoBehaviour
    {
        RepostionObject repostion;
        RotateWhenDrag whenDrag;
        public Quaternion updateRotateValues;
        Quaternion initRotateValues;
        public bool resetParent;
        void Start()
        {
            repostion = GetComponent<RepostionObject>();
            whenDrag = GetComponent<RotateWhenDrag>();
            // Copied once here, so ResetInitRotate always restores the value RotateWhenDrag held
            // at Start.
            initRotateValues = whenDrag.InitRotation;
        }

        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 12)
            {
                repostion.activeRepostion = true;
            }
        }
        public void ChangeInitRotate()
        {
            whenDrag.InitRotation = updateRotateValues;
        }
        public void ResetInitRotate()
        {
            if (resetParent)
            {
                transform.parent = null;
            }
            whenDrag.InitRotation = initRotateValues;
        }
    }
}
