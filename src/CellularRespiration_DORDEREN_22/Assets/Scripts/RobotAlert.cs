/*
 * AlertMessage shows the robot message stored under the RobotTimerMessage key for 4 seconds,
 * through the MessageRobot singleton.
 */
using UnityEngine;
using Template;
namespace CellularRespiration_DORDEREN_22
{
    public class RobotAlert : MonoBehaviour
    {
        public const string RobotTimerMessage = "RobotTimerMessage";
        public void AlertMessage()
        {
            MessageRobot.instance.ShowTextMessageWith(RobotTimerMessage, false, 4f);
        }
    }
}
