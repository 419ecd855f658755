/*
 * Marks the current instruction complete and shows the robot's notice that the user may go on.
 */
using Template;

using UnityEngine;

namespace ReversibleReactions {
   public class NextStepByUser : MonoBehaviour {
      public void NextStepUser() {
         ListInstructionsManager.instance.SetComplete();
         MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
      }
   }
}
