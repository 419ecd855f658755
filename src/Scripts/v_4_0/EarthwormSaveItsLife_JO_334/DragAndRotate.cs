/*
 * Adds trigger-driven rotation to a dragged object. Touching a collider named nameToCompare tweens
 * it to angle over duration seconds, and leaving that collider tweens it back to the rotation it
 * had at Start.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace EarthwormSaveItsLife_JO_334
{
    public class DragAndRotate : DragGameObject
    {
        [SerializeField] private string nameToCompare;
        [SerializeField] private float duration = 1;
        [SerializeField] private Vector3 angle;

        /// <summary>
        /// Euler angles captured once in Start; OnTriggerExit rotates back to them.
        /// </summary>
        private Vector3 startRoation;

        // Start is called before the first frame update
        void Start()
        {
            startRoation = transform.rotation.eulerAngles;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(nameToCompare))
            {
                transform.DORotate(angle, duration);
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.name.Equals(nameToCompare))
            {
                transform.DORotate(startRoation, duration);
            }
        }
    }
}
