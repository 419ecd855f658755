/*
 * Handles the thermometer in the closet. Fixing it starts the door rotation, unlocks both
 * temperature input fields and moves the camera to a lens point. Resetting puts the camera, the
 * door rotation and the thermometer back.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace temperature_growth_bread
{
    public class ClosetMethod : MonoBehaviour
    {
        public GameObject door;
        public GameObject thermometer;
        public RotateObject doorRotation;
        public TMPro.TMP_InputField _InputField;
        public TMPro.TMP_InputField _InputFieldEN;
        public EvvitiaTemplate.CameraLenseManagerV1 cameraLense;
        public int cameraPoint;

        /// <summary>
        /// The door rotation is captured in Start so that ResetDoor can restore it.
        /// </summary>
        Quaternion initRotate;
        Collider objectCollider;
        void Start()
        {
            objectCollider = GetComponent<Collider>();
            initRotate = door.transform.rotation;
        }

        /// <summary>
        /// This function is called when fix on the table.
        /// </summary>
        public void OnFixThermo()
        {
            doorRotation.StartAfter();
            _InputField.interactable = true;
            _InputFieldEN.interactable = true;
            cameraLense.CameraLenseMovement(cameraPoint);
            objectCollider.enabled = false;
        }

        /// <summary>
        /// This function is called when reset door.
        /// </summary>
        public void ResetDoor()
        {
            cameraLense.SwitchToMainCam();
            door.transform.rotation = initRotate;
            thermometer.GetComponent<RepostionObject>().activeRepostion = true;
            thermometer.GetComponent<DragGameObject>().blockDrag = false;
            thermometer.GetComponent<RotateWhenDrag>().enabled = true;
            // The thermometer reading returns to that thermometer's own initTemp value.
            thermometer.GetComponent<Thermometer>().ChangeTemp(thermometer.GetComponent<Thermometer>().initTemp);
        }
    }
}
