using DG.Tweening;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// The main camera's views: moves the camera to one of its views and back to where it started.
    /// Turning it around the table is CameraRotationManger's job, not this class's.
    /// </summary>
    public class CameraMovement : MonoBehaviour
    {
        /// <summary>
        /// Differnet views
        /// </summary>
        public Transform[] views;
        public CameraRotationManger cameraRotationManger;
        public float durationMove = 1f;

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
