/*
 * Lets the user orbit the camera around a target with the right mouse button, within a yaw window,
 * until a scripted move takes over. Update runs CamPostion every frame while canReset is true.
 * MoveToPos tweens the camera to a preset view and turns orbiting off. CheckAngle compares the
 * object's yaw with ExperimentManager's refraction angle to show or hide the refraction. OnEnable
 * and OnDisable show or hide the refraction point along with this component.
 */
using DG.Tweening;
using UnityEngine;

namespace Refraction {
    public class CameraMovemnts : MonoBehaviour {
        /// <summary>
        /// Main Camera
        /// </summary>
        public Camera cam;
        /// <summary>
        /// Point of rotation
        /// </summary>
        public Transform target;
        /// <summary>
        /// Differnet views
        /// </summary>
        public Transform[] views;
        /// <summary>
        /// Varaibles
        /// </summary>
        public float range = 2f;
        public float distanceToTarget = 3f;
        public float durationMove = 1f;
        public float durationRotate = 1f;
        public float dicressValue = 0.01f;
        public float mouseSensitivity = 100f;
        private Vector3 initPos;
        private Vector2 mouseInput;
        private bool canReset = true;
        /// <summary>
        /// Replaces any inspector camera with the Camera on this GameObject, so the rotated
        /// transform and cam.transform are the same object.
        /// </summary>
        private void Awake() {
            cam = GetComponent<Camera>();
            initPos = cam.transform.position;
            // Only the z gap is used, so the inspector default of 3 is overwritten; a camera at z
            // -5 with the target at z 0 gives 5.
            distanceToTarget = Mathf.Abs(initPos.z - target.position.z);
        }

        private void Update() {
            CamPostion();
        }
        private void CamPostion() {
            // Once MoveToPos sets canReset to false, nothing in this class sets it back, so mouse
            // orbiting stays off.
            if (!canReset)
                return;
            //Mouse Down
            if (Input.GetMouseButtonDown(1)) {
                GetMouseDown();
                return;
            }

            //Mouse Hold
            if (Input.GetMouseButton(1)) {
                GetMouse();
                // The accumulated mouse delta keeps 99% of itself each frame with dicressValue
                // 0.01, so a drag keeps turning and slowly eases off.
                mouseInput = Vector2.Lerp(mouseInput, Vector3.zero, dicressValue);
                // Negative turns apply only above 115 degrees of yaw and positive turns only below
                // 200, which keeps the camera roughly inside that window; one frame's step can
                // overshoot it.
                if (cam.transform.eulerAngles.y > 115 && mouseInput.x < 0) {
                    transform.RotateAround(target.position, new Vector3(0, 1, 0), mouseInput.x * durationRotate);
                }

                if (cam.transform.eulerAngles.y < 200 && mouseInput.x > 0) {
                    transform.RotateAround(target.position, new Vector3(0, 1, 0), mouseInput.x * durationRotate);
                }
            }
        }
        private void GetMouseDown() {
            mouseInput = Vector2.zero;
        }
        private void GetMouse() {
            mouseInput.x += Input.GetAxis("Mouse X") * mouseSensitivity;
            mouseInput.y += Input.GetAxis("Mouse Y") * mouseSensitivity;

        }

        /// <summary>
        /// Throws if index is outside views; both tweens use durationMove.
        /// </summary>
        public void MoveToPos(int index) {
            canReset = false;
            Sequence cameraMovment = DOTween.Sequence(cam.transform.DOMove(views[index].position, durationMove));
            cameraMovment.Append(cam.transform.DORotateQuaternion(views[index].rotation, durationMove));
        }
        /// <summary>
        /// Uses Unity's Vector3 equality, so the camera counts as the main view only when it is
        /// back at its starting position.
        /// </summary>
        public bool IsMainView() {
            if (cam.transform.position == initPos) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// eulerAngles.y is in 0..360 with no wrap-around, so a yaw of 359 does not match a target
        /// of 1 even with range 2.
        /// </summary>
        public void CheckAngle() {
            float myAngle = transform.localRotation.eulerAngles.y;

            if (CheckifValueInRange(myAngle, ExperimentManager.instance.refractionAngle)) {
                ExperimentManager.instance.ShowRefraction();
            }
            else {
                ExperimentManager.instance.HideRefraction();
            }
        }

        private bool CheckifValueInRange(float value1, float value2) {
            // Inclusive window of plus or minus range; with range 2 and a yaw of 30, targets from
            // 28 to 32 match, so 31.5 shows the refraction.
            if (value1 - range <= value2 && value1 + range >= value2) {
                return true;
            }
            return false;
        }

        private void OnEnable() {
            ExperimentManager.instance.ShowHide_ReferactionPoint(true);
        }
        private void OnDisable() {
            ExperimentManager.instance.ShowHide_ReferactionPoint(false);
        }

    }
}
