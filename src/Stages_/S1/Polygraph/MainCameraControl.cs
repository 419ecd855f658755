/*
 * Moves a camera toward the mouse pointer while zooming is on and the left button is up, and back
 * toward its start position while the button is held. Update tracks the button state in mouseUP.
 * GetMouseAsWorldPoint lets subclasses turn the pointer into a world point at this object's depth.
 */
using UnityEngine;

namespace CameraTest
{
    public class MainCameraControl : MonoBehaviour
    {
        //Normal Value
        [SerializeField] protected Vector3 mOffset;
        [SerializeField] private float speed;
        [SerializeField] private float minLimit;
        [SerializeField] private float maxLimit;
        private Camera cam;
        public bool mouseUP;

        private float mZCoord;

        //Zoom Value
        public bool zooming;
        public float zoomSpeed;
        Vector3 initVector;
        void Awake()
        {
            cam = GetComponent<Camera>();
            initVector = cam.transform.position;
        }

        void Start()
        {
            //ray cast of mouse down on wall
            RaycastHit hitInfo;
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo))
            {
                Transform objectHit = hitInfo.transform;

            }
        }

        // Update is called once per frame
        void Update()
        {
            //zoom Camera
            if (zooming && mouseUP)
            {
                // The ray direction is unit length, so each frame moves zoomSpeed times the frame
                // time in world units; a zoomSpeed of 2 at 60 fps is about 0.033.
                Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                float step = zoomSpeed * Time.deltaTime;
                cam.transform.Translate(ray.direction * step, Space.World);
            }

            if (zooming && !mouseUP)
            {
                float step = zoomSpeed * Time.deltaTime;
                // MoveTowards stops exactly at initVector instead of overshooting. mouseUP starts
                // false, so before any click the camera heads home.
                cam.transform.position = Vector3.MoveTowards(cam.transform.position, initVector, step);
            }


            if (Input.GetMouseButton(0))
            {
                Debug.Log("MouseDown");
            }

            if (Input.GetMouseButtonDown(0))
            {
                mouseUP = false;
                Debug.Log("Doown");
            }

            if (Input.GetMouseButtonUp(0))
            {
                mouseUP = true;
                Debug.Log("MouseUp");
            }
        }


        protected Vector3 GetMouseAsWorldPoint()
        {
            mZCoord = cam.WorldToScreenPoint(this.gameObject.transform.position).z;
            Vector3 offset = new Vector3(0f, 0f, 0f);
            // mOffset shifts the pointer in screen pixels, and its z is ignored in favour of this
            // object's screen depth.
            offset = new Vector3((Input.mousePosition.x + mOffset.x), (Input.mousePosition.y + mOffset.y), mZCoord);
            return cam.ScreenToWorldPoint(offset);
        }
    }
}
