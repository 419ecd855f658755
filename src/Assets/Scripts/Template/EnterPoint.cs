/*
 * When any collider enters this object's trigger, toggles between the main and first-person
 * cameras and hides the mobile control panel.
 */
using UnityEngine;

namespace Template
{ 
    public class EnterPoint : MonoBehaviour
    {
        private void OnTriggerEnter(Collider other)
        {
            SwitchCamera();

        }
        private void SwitchCamera()
        {

            FPSManager.instance.SwitchCamera();
            UIReferences.instance.mobileControlPanel.SetActive(false);
        }
    }
}
