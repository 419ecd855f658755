/*
 * Changes an object's drag rotation as the lesson steps advance. It subscribes to
 * EventsManager.nextStep in Start and unsubscribes in OnDestroy. On each step it copies
 * rotateAngle from the first Rotatinos entry whose stepIndex equals ListInstructionsManager's
 * currentIndex into RotateWhenDrag.rotationValues; if no entry matches, the rotation stays
 * unchanged.
 */
using UnityEngine;
using Template;
using DG.Tweening;

namespace MagnetProperties_JO_288
{
    [System.Serializable]
    public class Rotatinos
    {
        public int stepIndex;
        public Quaternion rotateAngle;
    }

    public class ChangeRoateWhenDrag : MonoBehaviour
    {
        public Rotatinos[] rotatinos;

        RotateWhenDrag rotateWhenDrag;
        private void Awake()
        {
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }
        private void Start()
        {
            EventsManager.nextStep += ChangeRotate;
        }

        private void OnDestroy()
        {
            EventsManager.nextStep -= ChangeRotate;
        }

        void ChangeRotate()
        {
            foreach (Rotatinos r in rotatinos)
            {
                if (ListInstructionsManager.instance.currentIndex == r.stepIndex)
                {

                    rotateWhenDrag.rotationValues = r.rotateAngle;
                    break;
                }
            }
        }
    }
}
