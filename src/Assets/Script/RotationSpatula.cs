/*
 * Holds serialized settings plus the endpoints leftPoint and rightPoint. Its coroutine waits 0.01
 * seconds, snaps the object to leftPoint, waits again, and then snaps it to rightPoint.
 */
using UnityEngine;

namespace Template
{
    public class RotationSpatula : MonoBehaviour
    {

        [SerializeField]
        private Vector3 rotateAroundPoint;
        [SerializeField]
        private Vector3 rotateValue;
        [SerializeField]
        private float angle;
        [SerializeField]
        private float speed;
        public bool move;

        [SerializeField]
        Transform leftPoint;
        [SerializeField]
        Transform rightPoint;
        void Update()
        {


        }
        void Start()
        {
        }
        System.Collections.IEnumerator SpuatlaAnimation()
        {

            yield return new WaitForSeconds(0.01f);

            transform.position = leftPoint.position;

            yield return new WaitForSeconds(0.01f);
            transform.position = rightPoint.position;

        }
    }
}
