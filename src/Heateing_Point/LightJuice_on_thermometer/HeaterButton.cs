/*
 * Acts as the heater switch on a clicked object. A mouse down does something only when instruction
 * step 5 is current and SetClickvalue has already flagged heatButton as clicked. It then enables
 * and shows both timer buttons, tints the lighter green and plays the button sound.
 */
using System;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Heateing_Point
{
    [Serializable]
    public class HeaterButton : MonoBehaviour
    {
        public static HeaterButton instance;

        [SerializeField] private Button3D heatButton;
        [SerializeField] private Button timerButton;
        [SerializeField] private Button timerButtonEN;
        [SerializeField] private AudioSource buttonSound;
        public GameObject lighter;
        private bool showRobotMsg;

        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 5 && heatButton.isClicked)
            {
                timerButton.interactable = true;
                timerButtonEN.interactable = true;
                lighter.GetComponent<Renderer>().material.color = Color.green;
                buttonSound.Play();
                timerButton.gameObject.SetActive(true);
                timerButtonEN.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// This has to run before the click for OnMouseDown to act, and nothing in this class
        /// clears the flag again.
        /// </summary>
        public void SetClickvalue()
        {
            heatButton.isClicked = true;
        }
    }
}
