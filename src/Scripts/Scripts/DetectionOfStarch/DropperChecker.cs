/*
 * When a collider whose name equals otherName enters this trigger while instruction 4 is current,
 * shows "Message1" as a small instruction message for 4 seconds.
 */
using Template;
using UnityEngine;

namespace DetectionOfStarch
{
    public class DropperChecker : MonoBehaviour
    {
        public string otherName;

        private void OnTriggerEnter(Collider other)
        {
            // Matching is by exact object name, so a renamed object never triggers the message.
            if(other.name == otherName)
            {
                if(ListInstructionsManager.instance.currentIndex == 4)
                {
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("Message1", false, 4f, MessageSize.Samll, ExpiremntType.Instruction);

                }
            }

        }
    }
}
