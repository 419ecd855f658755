/*
 * Clamps an object's height between yHightMin and yHightMax while it is held with the mouse, in
 * world or local space as set by space. Awake saves the starting limits. Releasing the mouse
 * restores them, which undoes any limits set by ChangeHightCalmp.
 */
using UnityEngine;
using DG.Tweening;
namespace Template
{
    public class ObjectHight : MonoBehaviour
    {
        /// <summary>
        /// Active simply reads and writes activeDown.
        /// </summary>
        public bool Active { get => activeDown; set => activeDown = value; }

        public float durationMove = 1;
        public bool activeDown;
        public Space space;
        public float yHightMin;
        public float yHightMax;

        private float yHightMinTemp;
        private float yHightMaxTemp;

        private void Awake()
        {
            yHightMinTemp = yHightMin;
            yHightMaxTemp = yHightMax;
        }

        private void OnMouseDown()
        {
            Active = true;
        }

        private void OnMouseUp()
        {
            Active = false;
            ResetValues();
        }

        private void Update()
        {
            // Only y is clamped; x and z are written back unchanged, and nothing here drags the
            // object.
            if (Active)
            {
                switch (space)
                {
                    case Space.World:
                        transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, yHightMin, yHightMax), transform.position.z);

                        break;
                    case Space.Self:
                        transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Clamp(transform.localPosition.y, yHightMin, yHightMax), transform.localPosition.z);
                        break;
                    default:
                        break;
                }
            }
        }
        public void ResetValues()
        {
            yHightMin = yHightMinTemp;
            yHightMax = yHightMaxTemp;
        }

    }
}
