using DG.Tweening;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// The main camera's views: moves the camera to one of its views, back to where it started,
    /// and, while it is enabled, turns it around the table with the right mouse button.
    /// </summary>
    public class CameraMovement : MonoBehaviour
    {
        /// <summary>
        /// Point of rotation
        /// </summary>
        public Transform target;
        /// <summary>
        /// Differnet views
        /// </summary>
        public Transform[] views;
        public CameraRotationManger cameraRotationManger;
        public float durationMove = 1f;
        public float durationRotate = 1f;
        public float mouseSensitivity = 100f;

        [HideInInspector]
        public bool isRotateCamera;

        private Vector3 initPos;
        private Quaternion initRotation;

        private void Awake()
        {
            initPos = transform.position;
            initRotation = transform.rotation;
            if (cameraRotationManger == null)
            {
                cameraRotationManger = GetComponent<CameraRotationManger>();
            }
        }

        private void OnEnable()
        {
            isRotateCamera = true;
        }

        private void OnDisable()
        {
            isRotateCamera = false;
        }

        private void Update()
        {
            if (target && Input.GetMouseButton(1))
            {
                transform.RotateAround(target.position, Vector3.up, Input.GetAxis("Mouse X") * mouseSensitivity * durationRotate * Time.deltaTime);
            }
        }

        public void MoveToPos(int index)
        {
            transform.DOKill();
            transform.DOMove(views[index].position, durationMove);
            transform.DORotateQuaternion(views[index].rotation, durationMove);
        }

        public bool IsMainView()
        {
            return transform.position == initPos;
        }

        public void ResetCamera()
        {
            transform.DOKill();
            transform.DOMove(initPos, durationMove);
            transform.DORotateQuaternion(initRotation, durationMove);
        }
    }
}
