using UnityEngine;

namespace Template
{
    /// <summary>
    /// The camera that looks through the microscope's eyepiece; a reset of the microscope switches it off
    /// </summary>
    public class MicroCameraMove : MonoBehaviour
    {
        public static MicroCameraMove instance;
        public GameObject microCamera;

        private void Awake()
        {
            instance = this;
        }

        public void SetMicroCamInActive()
        {
            microCamera.SetActive(false);
        }
    }
}
