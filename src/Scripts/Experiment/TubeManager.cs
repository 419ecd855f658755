/*
 * Handles the tube's part of the experiment. When the object named evap enters its trigger,
 * burnetMag is hidden, evapBurntMag is shown, the tube can be repositioned again, the camera
 * focuses for three seconds and the step completes. PaperColored completes a step on its second
 * call. BottelManager places the bottle cap at fixed x and z, 0.005 above the tube's height.
 */
using UnityEngine;
using Template;

namespace Acidic_or_basic_properties_of_oxides_of_some_elements
{
    public class TubeManager : MonoBehaviour
    {
        public string evap;
        public GameObject burnetMag;
        public GameObject evapBurntMag;
        public Camera mainCamera;
        public GameObject bottleCap;
        public int counter;
        public bool waterDropped;

        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(evap))
            {
                burnetMag.SetActive(false);
                evapBurntMag.SetActive(true);
                gameObject.GetComponent<RepostionObject>().enabled = true;
                FocusOnObject();
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void FocusOnObject()
        {
            mainCamera.GetComponent<CameraFucosOnObject>().FocusOn();
            // FocusOffObject is called by name after three seconds, undoing the focus.
            Invoke("FocusOffObject", 3);
        }

        public void FocusOffObject()
        {
            mainCamera.GetComponent<CameraFucosOnObject>().FocusOff();
        }

        public void BottelManager()
        {
            bottleCap.transform.position = new Vector3(-0.7655557f, transform.position.y + 0.005f, 0.2366021f);
        }

        public void PaperColored()
        {
            counter++;
            // An exact match means a third or later call completes nothing.
            if (counter == 2)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
    }
}
