/*
 * Sets this object's rotation from preset quaternions by index or from a yaw value, and can snap
 * its second child to a fixed local pose.
 */
using DG.Tweening;
using UnityEngine;
namespace Refraction
{
    public class RulerRotation : MonoBehaviour
    {
        public Quaternion[] rotationValues;
        public int index;
        public Transform ruler;
        public Quaternion startRotation;

        public void Rotate(int index)
        {
            // Indices past the end are ignored. A 100-degree step means RotateTowards reaches the
            // target at once unless it is more than 100 degrees away.
            if (index > rotationValues.Length - 1)
            {
                return;
            }

            this.index = index;
            transform.rotation = Quaternion.RotateTowards(transform.rotation, rotationValues[index], 100);
            startRotation = rotationValues[index];
        }
        public void StartRotation()
        {
            transform.GetChild(1).rotation = new Quaternion(-0.5002424f, -0.5002424f, 0.4997576f, 0.4997576f);
            transform.GetChild(1).localPosition = new Vector3(0,-0.0938f,0);
        }
        public void Rotate(float value)
        {
            // Keeps the current x and z Euler angles and replaces only y.
            Quaternion rotation = Quaternion.Euler(transform.eulerAngles.x, value, transform.eulerAngles.z);
            transform.rotation = rotation;
        }
    }
}
