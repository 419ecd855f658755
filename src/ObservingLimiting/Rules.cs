/*
 * Describes what BurretKey does when its drop count reaches index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ObservingLimiting
{
    [System.Serializable]
    public class Rules
    {
        public int index;
        /// <summary>
        /// When true, reaching index also completes the current step.
        /// </summary>
        public bool setComplete;
        public GameObject[] active;
        public GameObject[] inActive;
        public TMP_InputField[] interactable;
    }
}
