/*
 * ActiveCamera starts a coroutine that waits at least one frame, then enables the zoom button.
 * This happens only if the instruction list is at index 5 and the SpatulaMixAnmation on this
 * object reports completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    public class CheckButtonClick : MonoBehaviour
    {
        [SerializeField] ZoomButton zoomIn;
        public void ActiveCamera()
        {
            StartCoroutine(Activated());
        }
        IEnumerator Activated()
        {
            // Waiting even zero seconds defers the check to a later frame, so flags set in the
            // same frame as the click are seen.
            yield return new WaitForSeconds(0);
            if (ListInstructionsManager.instance.currentIndex == 5 && GetComponent<SpatulaMixAnmation>().completed)
            {
                zoomIn.active = true;
            }

        }
    }
}
