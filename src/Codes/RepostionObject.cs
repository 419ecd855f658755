/*
 * Pulls a draggable object back toward a remembered start position whenever DragGameObject reports
 * no drag in progress and repositioning is switched on. The start position is captured in Awake
 * and can be replaced through SetInitPostion.
 */
using UnityEngine;


namespace Template
{
    public class RepostionObject : MonoBehaviour
    {
        DragGameObject dragGameObject;
        RotateWhenDrag rotateWhenDrag;
        [Tooltip("Time Repostion ")]
        public bool activeRepostion = true;
        [SerializeField] public float time = 0.1f;
        Vector3 initPostion;
        public bool ActiveRepostion
        {
            get { return activeRepostion; }
            set { activeRepostion = value; }
        }
        void Awake()
        {
            initPostion = transform.position;
            dragGameObject = GetComponent<DragGameObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }
        void Update()
        {
            // There is no null check, so a DragGameObject must be on the same object.
            if (!dragGameObject.isDraging)
            {
                if (activeRepostion)
                {
                    // Each frame closes a fixed fraction of the remaining gap, so the speed
                    // depends on frame rate. With time 0.1, about 35 percent of the gap is left
                    // after ten frames (0.9^10).
                    transform.position = Vector3.Lerp(transform.position, initPostion, time);
                    // RotateWhenDrag is optional, and it is re-enabled on every frame that the
                    // object is returning.
                    if(rotateWhenDrag)
                    {
                        rotateWhenDrag.enabled = true;
                    }
                }
            }
        }

        public void SetInitPostion(Vector3 position)
        {
            this.initPostion = position;
        }
        public void SetInitPostion(Transform transform)
        {
            this.initPostion = transform.position;
        }
    }
}
