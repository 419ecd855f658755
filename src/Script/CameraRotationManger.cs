/*
 * Orbits this transform around target's position on the world up axis from right-button mouse
 * drag, with optional yaw limits. It eases back to its starting pose on reset. Update runs the
 * orbit only while activeCamera is set, but always runs ResetCamera_Manager, whose first call
 * records the pose to return to. mouseInput accumulates drag and decays each frame, which gives
 * the orbit momentum. The min and max latch fields are shared between the orbit and the reset,
 * which clears them when it finishes.
 */
using UnityEngine;

namespace Template
{

    public class CameraRotationManger : MonoBehaviour
    {
        #region Rotation Setup
        [Space(10)]
        [Header("Limited Camera Angle")]
        public Transform target;
        public bool isLimitedAngle;
        public bool activeCamera;

        public float minAngleValue = 130;
        public float maxAngleValue = 230;

        private float currentAngle;
        private float dicressValue = 0.01f;
        private float mouseSensitivity = 0.05f;
        private float durationRotate = 1.0f;

        private Vector2 mouseInput;

        private float currentMouseMin;
        private float currentMouseMax;
        private int isMouseActiveMinIndx = 0;
        private int isMouseActiveMaxIndx = 0;
        private bool isMouseActiveMin = false;
        private bool isMouseActiveMax = false;

        #endregion

        #region Reset Rotation
        [Space(10)]
        [Header("Reset")]
        public bool Reset;
        private Vector3 initialPosition;
        private Vector3 initialRotation;
        private float MovementSpeed;
        private float RotationSpeed;
        bool SetupCamera = true;
        #endregion


        void Update()
        {
            if (activeCamera)
            {
                Camera_180_Rotation();
            }
            ResetCamera_Manager();
        }

        private void Camera_180_Rotation()
        {
            if (Input.GetMouseButton(1))
            {
                GetMouse();
            }
            // Drops the input by 1% of its value per frame. For example, 0.1 becomes 0.099, so
            // motion fades out over many frames, and how fast depends on frame rate.
            mouseInput = Vector3.Lerp(mouseInput, Vector3.zero, dicressValue);

            // localEulerAngles.y lies in 0 to 360, and clamping makes any yaw outside the limits
            // read as a limit. For example, a yaw of 100 reads as 130 and counts as sitting at the
            // minimum.
            currentAngle = Mathf.Clamp(transform.localEulerAngles.y, minAngleValue, maxAngleValue);

            if (isLimitedAngle)
            {
                // At the minimum with input still pushing negative, the min latch is set and
                // orbiting stops. It releases when input turns positive or the yaw moves back
                // above the limit.
                if (currentAngle <= minAngleValue && isMouseActiveMinIndx == 0 && mouseInput.x < 0)
                {
                    currentMouseMin = mouseInput.x;
                    isMouseActiveMin = true;
                    isMouseActiveMinIndx = 1;
                }
                else if (currentAngle <= minAngleValue && isMouseActiveMinIndx == 1 && mouseInput.x > 0)
                {
                    isMouseActiveMinIndx = 0;
                    isMouseActiveMin = false;
                }
                else if (currentAngle > minAngleValue && isMouseActiveMinIndx == 1)
                {
                    isMouseActiveMinIndx = 0;
                    isMouseActiveMin = false;
                }

                if (currentAngle >= maxAngleValue && isMouseActiveMaxIndx == 0 && mouseInput.x > 0)
                {
                    currentMouseMax = mouseInput.x;
                    isMouseActiveMax = true;
                    isMouseActiveMaxIndx = 1;
                }
                else if (currentAngle >= maxAngleValue && isMouseActiveMaxIndx == 1 && mouseInput.x < 0)
                {
                    isMouseActiveMaxIndx = 0;
                    isMouseActiveMax = false;
                }
                else if (currentAngle < maxAngleValue && isMouseActiveMaxIndx == 0)
                {
                    isMouseActiveMaxIndx = 0;
                    isMouseActiveMax = false;
                }
            }

            // While either latch is set, no rotation is applied at all, including leftover
            // momentum. With mouseInput.x of 0.2 and durationRotate 1, the camera turns 0.2
            // degrees per frame.
            if (!isMouseActiveMin && !isMouseActiveMax)
            {
                transform.RotateAround(target.position, Vector3.up, mouseInput.x * durationRotate);
            }
        }

        /// <summary>
        /// Drag is ignored while a reset is in progress. The y component is accumulated but only x
        /// drives the orbit.
        /// </summary>
        private void GetMouse()
        {
            if (!Reset)
            {

                mouseInput.x += Input.GetAxis("Mouse X") * mouseSensitivity;
                mouseInput.y += Input.GetAxis("Mouse Y") * mouseSensitivity;
            }
        }
        /// <summary>
        /// Toggles activeCamera rather than clearing it, so each call flips orbiting and
        /// multi-touch together. It also discards momentum and starts the return to the initial
        /// pose.
        /// </summary>
        public void ResetCamera()
        {
            activeCamera = !activeCamera;
            Input.multiTouchEnabled = activeCamera;
            mouseInput = Vector2.zero;
            Reset = true;
        }

        public void ActiveRotation(bool value)
        {
            activeCamera = value;
        }
        private void ResetCamera_Manager()
        {
            // Runs once on the first Update, so the pose at that frame becomes the reset target.
            if (SetupCamera)
            {
                MovementSpeed = 2.5f;
                RotationSpeed = 75f;

                initialPosition = transform.position;
                initialRotation = transform.localEulerAngles;

                SetupCamera = false;
            }

            if (Reset)
            {
                // Moves at 2.5 units per second and turns each Euler component at 75 degrees per
                // second.
                transform.position = Vector3.MoveTowards(transform.position, initialPosition, MovementSpeed * Time.deltaTime);
                transform.localEulerAngles = Vector3.MoveTowards(transform.localEulerAngles, initialRotation, RotationSpeed * Time.deltaTime);

                // MoveTowards lands exactly on its target, so exact equality is eventually
                // reached. The latches are then cleared so limits start fresh after the reset.
                if (transform.position == initialPosition && transform.localEulerAngles == initialRotation)
                {
                    isMouseActiveMinIndx = 0;
                    isMouseActiveMaxIndx = 0;
                    isMouseActiveMin = false;
                    isMouseActiveMax = false;
                    Reset = false;
                }
            }
        }
    }
}
