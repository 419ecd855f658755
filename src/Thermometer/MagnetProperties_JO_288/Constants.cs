/*
 * Holds the message key for the return-objects alert and shows it through MessageRobot at small
 * size when RobotReturnObjects is called.
 */
using UnityEngine;
using Template;

namespace MagnetProperties_JO_288
{
    public class Constants : MonoBehaviour
    {




        const string AlertReturnObjects = "AlertReturnObjects";
        public void RobotReturnObjects()
        {
            MessageRobot.instance.ShowTextMessageWithSize(AlertReturnObjects, false, 2, MessageSize.Samll);
        }
    }
}
