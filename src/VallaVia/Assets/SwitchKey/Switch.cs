/*
 * Turns a set of objects like a knob while the pointer is over this object. Holding the left mouse
 * button steps range down and rotates one way; holding the right button steps it up and rotates
 * back. range is clamped to minRange..maxRange, and a step that lands on either limit returns
 * before rotating or raising its event, so the objects turn only while range stays strictly
 * inside. leftSwitch fires on each down step and rightSwitch on each up step.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace SwitchKey
{
    public class Switch : MonoBehaviour
    {
        [Range(-100, 100)]
        public float range;
        public float incrementValue;
        public GameObject[] objectToRoate;
        public Vector3 rotateAX;
        public UnityEvent leftSwitch;    
        public UnityEvent rightSwitch;
        private bool shouldactiveSwitch;
        public float maxRange = 100;
        public float minRange = -100;
        public float rotateSpeed = 10;
        private bool down;
        private bool up;
        public bool Down { get { return down; } set { down = value; } }
        public bool Up { get { return up; } set { up = value; } }
        public bool ShouldactiveSwitch { get { return shouldactiveSwitch; }  set { shouldactiveSwitch = value; } }
        void Update()
        {
            if (!shouldactiveSwitch)
                return;
            // One step per frame while a button is held, with no Time.deltaTime, so the turning
            // speed depends on frame rate. The left button wins if both are held.
            if(Input.GetMouseButton(0))
            {
                MoveDown();
            }
            else if(Input.GetMouseButton(1))
            {
                MoveUp();
            }
        }
        public void MoveUp()
        {
            range += incrementValue;
            range = Mathf.Clamp(range, minRange, maxRange);
            // With range 95, a step of 10 and a max of 100, the value clamps to 100 and returns,
            // so this step rotates nothing, and more up presses do nothing until range moves down.
            if (range >= maxRange)
            {
                return;
            }
            foreach (var item in objectToRoate)
            {
                item.transform.Rotate(new Vector3(-rotateSpeed * rotateAX.x, -rotateSpeed * rotateAX.y, -rotateSpeed * rotateAX.z));
            }
            rightSwitch.Invoke();
        }
        public void MoveDown()
        {
            range -= incrementValue;
            range = Mathf.Clamp(range, minRange, maxRange);
            if (range <= minRange)
            {
                return;
            }
            foreach (var item in objectToRoate)
            {
                item.transform.Rotate(new Vector3(rotateSpeed * rotateAX.x, rotateSpeed * rotateAX.y, rotateSpeed * rotateAX.z));
            }
            leftSwitch.Invoke();
        }

        /// <summary>
        /// Unity's mouse events on this object's collider set the flag that gates Update.
        /// </summary>
        public void OnMouseEnter()
        {
            shouldactiveSwitch = true;
        }
        public void OnMouseExit()
        {
            shouldactiveSwitch = false;
        }
    }
}
