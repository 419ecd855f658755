/*
 * Describes one collision rule for FillPip, keyed by the other object's name.
 */
using UnityEngine;
using TMPro;

namespace ObservingLimiting
{
    [System.Serializable]
    public class ObjectRules
    {
        public string otherName;
        /// <summary>
        /// The field: target serializes the auto-property's backing field so the Inspector can set
        /// it.
        /// </summary>
        [field: SerializeField]
        public bool isCorotine { get; set; }
        [field: SerializeField]
        public bool isMg { get; set; }
        /// <summary>
        /// Input fields made interactable when this rule fires.
        /// </summary>
        public TMP_InputField[] iteractable;
    }
}
