using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace ChemicalEquation
{
    //this script hepl us when we cap bottle water to fill grad and next to instruction 7
    public class Bottle : MonoBehaviour
    {
        [SerializeField]
        float timeToWait = 1f;
        [SerializeField]
        ParticleSystem waterEffect;
        public GraduatedCylinder graduatedCylinder;
        /// <summary>
        /// The cylinder is marked filled before its liquid starts rising, so anything that checks
        /// isFill sees it as set up right away.
        /// </summary>
        public void FillGraduate()
        {
            waterEffect.Play();
            graduatedCylinder.isFill = true;
            graduatedCylinder.StartIncrementLiquid();
        }

        private System.Collections.IEnumerator Wait()
        {
            yield return new WaitForSeconds(timeToWait);
            if (EventsManager.instance) {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }
        }
    }
}
