/*
 * Temporarily locks dragging during the step at index 21. StartWeight sends a timer-reset event
 * and disables the collider on every dragObject entry. It then starts ReBlockDrag, which switches
 * the same colliders back on after a delay.
 */
using System.Collections;

using Template;

using UnityEngine;

namespace MeasureMass {
   /// <summary>
   /// Reblock inertial balance momentum
   /// </summary>
   public class BalanceHelper : MonoBehaviour {
      [SerializeField] private GameObject[] dragObject;

      public void StartWeight() {
         if (ListInstructionsManager.instance.currentIndex == 21) {
            XAPISender.instance.SendLRSEvent("TimerReset");
            for (int i = 0; i < dragObject.Length; i++) {
               dragObject[i].GetComponent<Collider>().enabled = false;
            }

            StartCoroutine(ReBlockDrag());
         }
      }

      private IEnumerator ReBlockDrag() {
         // Colliders stay off for four seconds of scaled game time, because WaitForSeconds follows
         // Time.timeScale.
         yield return new WaitForSeconds(4f);
         for (int i = 0; i < dragObject.Length; i++) {
            dragObject[i].GetComponent<Collider>().enabled = true;
         }
      }
   }
}
