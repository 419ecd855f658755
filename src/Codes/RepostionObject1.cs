/*
 * Eases this object back toward a target transform whenever it is not being dragged and Active is
 * set. Meanwhile it re-enables any attached RotateWhenDrag component. Index chooses which entry of
 * postion is the target, and it must stay inside that array.
 */
using UnityEngine;

namespace Template
{
    public class RepostionObject1 : MonoBehaviour
    {
        DragGameObject dragGameObject;
        RotateWhenDrag rotateWhenDrag;
        [SerializeField]
        Transform[] postion;
        public Transform[] trackReposition;

        public bool active = true;

        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
            }
        }

        public int index = 0;
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }
        // Update is called once per frame
        void Update()
        {
            if (!dragGameObject.isDraging && Active)
            {
                // Each frame closes 10% of the remaining gap, so the object approaches the target
                // rather than snapping. For example, a gap of 1 unit becomes 0.9, then 0.81, and
                // the speed depends on the frame rate.
                transform.position = Vector3.Lerp(transform.position, postion[index].position, 0.1f);
                transform.rotation = Quaternion.Lerp(transform.rotation, postion[index].rotation, 0.1f);
                if (rotateWhenDrag)
                {
                    rotateWhenDrag.enabled = true;
                }
            }
        }


    }

}
