/*
 * Uses DOTween to rotate a target, over durtion seconds, either to rotateValue or back to the
 * angle it had at Start. The rotation to rotateValue only happens when shouldRotate is set; the
 * reset has no such condition.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace BananaPeel_JO_276
{
    public class RotateObject : MonoBehaviour
    {
        public GameObject objectToRotate;
        public Vector3 rotateValue;
        Vector3 initRotateValue;
        Transform initValue;
        public float durtion;
        public bool shouldRotate;


        void Start()
        {
            // Recorded in Start, so ResetRotate returns to the pose from scene start, not to any
            // later pose.
            initRotateValue = objectToRotate.transform.rotation.eulerAngles;

        }
        [ContextMenu("Ts")]
        public void Rotate()
        {
            // With shouldRotate off, Rotate does nothing, while ResetRotate still moves the
            // target.
            if (shouldRotate)

            {
                objectToRotate.transform.DORotate(rotateValue, durtion);

            }

        }

        public void ResetRotate()
        {
            objectToRotate.transform.DORotate(initRotateValue, durtion);

        }


    }
}
