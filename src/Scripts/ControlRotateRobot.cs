/*
 * Turns on rotation of the referenced RotateObject each time this object is enabled, and turns it
 * off after four seconds or on disable, whichever comes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    public class ControlRotateRobot : MonoBehaviour
    {
        [SerializeField]
        private RotateObject rotateObject;
        private void OnEnable()
        {
            rotateObject.shouldRotate = true;

            // Disabling stops this coroutine, so a re-enable restarts the full four seconds.
            StartCoroutine(InActive());
        }
        private void OnDisable()
        {
            rotateObject.shouldRotate = false;
        }
        IEnumerator InActive() 
        {
            yield return new WaitForSeconds(4);
            rotateObject.shouldRotate = false;
        }
    }
}
