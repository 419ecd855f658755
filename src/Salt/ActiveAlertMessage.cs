/*
 * Shows a robot alert once, timeWait seconds after a FillAndEmptyPipette first enters this
 * trigger. isActive is never reset, so later entries do nothing.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace Salt
{
    public class ActiveAlertMessage : MonoBehaviour
    {
        FillAndEmptyPipette fillAndEmptyPipette;
        [SerializeField] float timeWait = 1;
        [SerializeField] float timeToCloseMessage = 3f;
        [SerializeField] string messsageKey="AlertFillPipetMesssage";
        bool isActive;
        private void OnTriggerEnter(Collider other)
        {
             // Every entering collider overwrites this field. It holds null when the collider has
             // no pipette, and the check below treats that as false.
             fillAndEmptyPipette = other.GetComponent<FillAndEmptyPipette>();
            if (fillAndEmptyPipette && !isActive)
            {
                isActive = true;
                StartCoroutine(ShowMessgaeAfter());
            }
           
        }

        IEnumerator ShowMessgaeAfter() 
        {
            yield return new WaitForSeconds(timeWait);
             MessageRobot.instance.ShowTextMessageWith(messsageKey, false, timeToCloseMessage);

        }
    }
}
