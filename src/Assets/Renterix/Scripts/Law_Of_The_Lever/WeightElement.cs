/*
 * Holds a weight's fixed flag through isFix or IsFix. Clicking the weight while
 * LeverManager.isBlock is set shows messageRobotEnterVale for five seconds. Needs
 * LeverManager.instance and MessageRobot.instance to exist.
 */
using Template;
using UnityEngine;

namespace LawOfTheLever
{
    public class WeightElement : MonoBehaviour
    {
        public string messageRobotEnterVale;
        public bool isFix;
        public bool IsFix
        {
            get
            {
                return isFix;
            }
            set
            {
                isFix = value;
            }
        }
        private void OnMouseDown()
        {
            if (LeverManager.instance.isBlock)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageRobotEnterVale, false, 5, MessageSize.Samll, ExpiremntType.Instruction);
            }
        }
    }
}
