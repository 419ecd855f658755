/*
 * Moves the object to targetTransform's world position and rotation and back again. The starting
 * pose is captured in Awake, so SetDefaultPositionAndRotationLocal restores the pose the object
 * had at load, not the one it had before the last move.
 */
using UnityEngine;
using DG.Tweening;

namespace MagnetProperties_JO_288
{
    public class SetClipsTransform : MonoBehaviour
    {
        Vector3 originalPos;
        Quaternion originalRot;
        public GameObject obj;
        public float durationMove;
        public Transform targetTransform;
        private void Awake()
        {
            originalPos = transform.position;
            originalRot = transform.rotation;
        }
        public void SetPositionAndRotationLocal()
        {
            transform.rotation = targetTransform.rotation;
            transform.position = targetTransform.position;

        }
        public void SetDefaultPositionAndRotationLocal()
        {
            transform.rotation = originalRot;
            transform.position = originalPos;
           
        }
    }
}
