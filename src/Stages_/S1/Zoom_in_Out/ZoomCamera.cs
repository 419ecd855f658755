/*
 * Orbits this object around target on the world Y axis while the right mouse button is held and
 * canRotate is set. It can also tween the object back to the pose the camera had in Awake.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace ZoomInOut
{
    public class ZoomCamera : MonoBehaviour
    {
        [SerializeField] Camera cam;
        public Transform target;
        [SerializeField] private float durationRotate = 1f;
        [SerializeField] private float dicressValue = 0.01f;
        [SerializeField] private float mouseSensitivity = 100.0f;


        Vector3 initPos;
        Quaternion initRotation;

        Vector2 mouseInput;
        bool canReset = true;
        public bool canRotate = false;

        Transform targetP;
        void Awake()
        {
            initPos = cam.transform.position;
            initRotation = cam.transform.rotation;
        }

        // Update is called once per frame
        void Update()
        {

            CamPostion();

        }

        void CamPostion()
        {
            if (!canReset) return;
            if (!canRotate) return;

            if (Input.GetMouseButton(1))
            {
                // Holding the right button turns the magnifying glass off on each frame.
                ZoomControl.instance.ActiveMagnifyingGlass(false);

                GetMouse();
            }

            // Input is cleared after each rotation, so the turn is per frame; Mouse X 0.05 times
            // sensitivity 100 times durationRotate 1 turns 5 degrees.
            transform.RotateAround(target.position, new Vector3(0, 1, 0), mouseInput.x * durationRotate);
            mouseInput = Vector3.zero;
        }

        void GetMouse()
        {
            mouseInput.x += Input.GetAxis("Mouse X") * mouseSensitivity;
            mouseInput.y += Input.GetAxis("Mouse Y") * mouseSensitivity;
        }

        public void ResetCameraPos(float time)
        {
            transform.DOMove(initPos, time);
            transform.DORotateQuaternion(initRotation, time);
        }

        public bool IsMainView()
        {
            // Unity's Vector3 equality is approximate, so tiny float drift still counts as the
            // main view.
            if (cam.transform.position == initPos)
            {
                return true;
            }

            return false;
        }

        public void setTargetRotation(Transform transform)
        {
            target = transform;
        }
    }
}
