/*
 * Tweens a target object with DOTween to a set rotation and back to the rotation it had at Start,
 * invoking the open or close event as each tween begins.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
namespace Decomposers
{
    public class RotateDoor : MonoBehaviour
    {
        public GameObject objectToRotate;
        public Vector3 rotateValue;
        Vector3 initRotateValue;
        public UnityEvent onOpen;
        public UnityEvent onClose;


        public float durtion;
        public bool shouldRotate;
        private void Start()
        {
            initRotateValue = objectToRotate.transform.rotation.eulerAngles;
        }

        [ContextMenu("Ts")]
        public void Rotate()
        {
            // When shouldRotate is false, neither onOpen nor the tween runs.
            if (shouldRotate)
            {
                onOpen.Invoke();
                objectToRotate.transform.DORotate(rotateValue, durtion);
            }
        }
        public void ResetRotate()
        {
            onClose.Invoke();
            // Targets the world Euler angles captured in Start; before Start runs this is zero.
            objectToRotate.transform.DORotate(initRotateValue, durtion);
        }
    }
}
