/*
 * UpdateRotate re-parents the car under point and moves it to point1. When updateRotate is set, it
 * also replaces this object's RotateWhenDrag target with a fixed quaternion.
 */
using Template;
using UnityEngine;

namespace Mechanical_Efficiency
{
    public class SpringEvent : MonoBehaviour
    {
        public GameObject car;

        public GameObject track;

        public Transform point;

        public Transform point1;

        public bool updateRotate;

        public void UpdateRotate()
        {
            car.transform.SetParent(point.transform);


            car.transform.position = point1.position;

            if (updateRotate)
            {
                GetComponent<RotateWhenDrag>().rotationValues = new Quaternion(0f, 0f, -0.60876137f, 0.7933534f);

            }
        }
    }
}
