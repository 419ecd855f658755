/*
 * Takes in an object carrying reffTag and eases it into a fixed pose. On the first matching
 * trigger entry it disables its own collider and reparents the object, then snaps it to
 * reffPoint1. If the object has a Drag, its RePos, collider and dragging are also turned off. Each
 * frame Update then Lerps the object toward reffPoint2's pose as captured in Start. Once the
 * vertical gap is under 0.001, it marks this part's StepData as finished and asks the CheckFinsh
 * on the same object to check all parts.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class FixTba3 : MonoBehaviour
    {
        public string reffTag;
        [SerializeField]
        private Transform reffPoint1;
        [SerializeField]
        private Transform reffPoint2;
        [SerializeField]
        private float step;
        private Transform toMove;
        public bool start = false;

        Vector3 reffPos2;
        Quaternion reffRot2;
        Collider thisCollider;

        Drag drag;
        StepData stepData;
        void Awake()
        {
            thisCollider = transform.GetComponent<Collider>();
            stepData = GetComponent<StepData>();
        }

        void Start()
        {
            // reffPoint2's pose is cached once, so moving reffPoint2 later does not change the
            // target.
            reffPos2 = reffPoint2.position;
            reffRot2 = reffPoint2.rotation;

        }

        private void OnTriggerEnter(Collider other)
        {
            if (!other.gameObject.CompareTag(reffTag))
                return;
            // The collider is disabled right away, so only the first tagged object is taken in.
            thisCollider.enabled = false;

            drag = other.GetComponent<Drag>();
            if (drag)
            {
                other.GetComponent<RePos>().enabled = false;
                other.GetComponent<Collider>().enabled = false;
                other.GetComponent<Drag>().blockDrag = true;
            }


            other.transform.SetParent(this.transform);
            other.transform.position = reffPoint1.transform.position;
            other.transform.rotation = reffPoint1.transform.rotation;
            toMove = other.transform;
            start = true;

        }


        void Update()
        {
            if (start)
            {
                // A fixed fraction per frame gives an easing that depends on frame rate. For
                // example, a step of 0.1 closes 10% of the remaining gap each frame, and a step of
                // 0 never arrives.
                toMove.transform.position = Vector3.Lerp(toMove.transform.position, reffPos2, step);
                toMove.transform.rotation = Quaternion.Lerp(toMove.transform.rotation, reffRot2, step);

                // Only the y distance decides completion; position x, z and rotation may still be
                // converging.
                if (Mathf.Abs(toMove.position.y - reffPos2.y) < 0.001f)
                {
                    start = false;
                    stepData.finshedPart = true;
                    GetComponent<CheckFinsh>().CheckAllPart();
                }
            }
        }
    }
}
