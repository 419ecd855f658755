/*
 * Handles one pin's placement. When it enters the collider named by its name field while not
 * already fixed, it sets its own isFixed flag. It then has PinsHolder recount placed pins and, 0.1
 * seconds later, asks ExperimentManager to check every tool.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Refraction
{
    public class Pin : MonoBehaviour
    {
        /// <summary>
        /// Hides the inherited Component.name inside this class.
        /// </summary>
        public string name;
        public PinsHolder pinsHolder;
        public bool isFixed;
        FixObject fixObject;
        void Awake() {
            fixObject = GetComponent<FixObject>();
        }
        void OnTriggerEnter(Collider other) {
            // isFixed guards against repeat entries; Drag.Reset and PinsHolder.ResetPins clear it.
            if (other.name.Equals(name) && !isFixed) {

                isFixed = true;
                pinsHolder.CheckifPinsOnPosition();
                StartCoroutine(Pinspos());
             
            }
        }

        /// <summary>
        /// Reads FixObject's flag, not this class's isFixed field.
        /// </summary>
        public bool IsFixed() {
            return fixObject.isFixed;
        }

        IEnumerator Pinspos() {
            yield return new WaitForSeconds(0.1f);
            ExperimentManager.instance.EveryToolInCorrectPosition();
        }
    }
}
