/*
 * Mouse-clicked 3D switch that toggles a timer display. Each click flips isOn and moves the switch
 * 0.01 units down when turning on and back up when turning off. Turning on shows the timer UI and
 * starts the timer; turning off clears the UI.
 */
using UnityEngine;


namespace Template
{
    public class TimeSwitcher : MonoBehaviour
    {


        [SerializeField] private Transform buttonSwitch;

        private bool isOn;

        private void Awake()
        {
            isOn = false;
        }

        /// <summary>
        /// OnMouseDown only fires for objects that have a collider.
        /// </summary>
        private void OnMouseDown()
        {
            isOn = !isOn;
            SwitchButton();

        }
        private void SwitchButton()
        {
            if (isOn)
            {
                buttonSwitch.position = new Vector3(buttonSwitch.position.x, buttonSwitch.position.y - 0.01f, buttonSwitch.position.z);
                UIReferences.instance.TimerUI();
                Timer.instance.StartTimer();
            }
            else
            {
                buttonSwitch.position = new Vector3(buttonSwitch.position.x, buttonSwitch.position.y + 0.01f, buttonSwitch.position.z);
                UIReferences.instance.RemoveAll();
            }

        }
    }
}
