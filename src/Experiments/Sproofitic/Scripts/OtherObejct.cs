/*
 * Serializable settings for one extra object: rotation targets, a FillItem with an emptying time
 * and spot, and whether and how fast it rotates back.
 */
using UnityEngine;
using Template;
namespace SporophyticGametophyticPhaseFunaria96
{

    [System.Serializable]
    public class OtherObjects
    {
        public string otherName;
        public Quaternion rotateAngle;
        public Quaternion initRotation;
        public FillItem fillItem;
        public float timeToEmpty;
        public Transform posEmpty;
        public bool shouldEndrotate = true;
        public float rotationSpeed = 1;
    }
}
