/*
 * OnFiringStick hides the plain stick, shows the burning stick and then marks the current lesson
 * step completed.
 */
using UnityEngine;
using TMPro;
using Template;

namespace ProveOxygenGas
{
    public class WoodStick : MonoBehaviour
    {
        [SerializeField] private string objName;
        [SerializeField] private GameObject stick;
        [SerializeField] private GameObject buringStick;


        /// <summary>
        /// On firing stick
        /// </summary>
        public void OnFiringStick()
        {
            stick.SetActive(false);
            buringStick.SetActive(true);
            StepsOrderManager.instance.SetStepCompleted();
        }
    }
}
