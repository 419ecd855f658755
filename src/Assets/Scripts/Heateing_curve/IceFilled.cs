/*
 * Spoon helper for the ice step. Two coroutines each wait 0.5 s: SpoonUp then raises the floor of
 * the spoon's drag clamp to 0.97, and ResetSpoon lowers it back to 0.8. A mouse press reports that
 * the spoon was picked up.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace Heateing_Curve
{
    public class IceFilled : MonoBehaviour
    {

        [SerializeField]
        private GameObject Ice;
        
        [SerializeField]
        private string fillObject;

        [SerializeField]
        private string emptyObject;

        [SerializeField]
        private bool fillSpoon;

        [SerializeField]
        private GameObject spoon;

        private void OnTriggerEnter(Collider other)
        {
        }

        IEnumerator SpoonUp()
        {
            yield return new WaitForSeconds(0.5f);
            // Raising minY keeps the dragged spoon from going lower than 0.97 on Y.
            spoon.GetComponent<ClampDragObjects>().clampValues.minY = 0.97f;
        }

        IEnumerator ResetSpoon()
        {
            yield return new WaitForSeconds(0.5f);
            spoon.GetComponent<ClampDragObjects>().clampValues.minY = 0.8f;
        }

        private void OnMouseDown()
        {
            XAPISender.instance.SendLRSEvent("Spoon Picked Up ", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }
    }
}
