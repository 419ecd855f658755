/*
 * Shows the robot message for a given key, always with the same duration, small size and no
 * experiment type.
 */
using UnityEngine;
using Template;
namespace HowDoMusclesWork_7
{
    public class RobotMessageAlert : MonoBehaviour
    {
        public void ShowMeassge(string key)
        {
            MessageRobot.instance.ShowTextMessageWithSizeEXPType(key, false, 4, MessageSize.Samll, ExpiremntType.Non);
        }
    }

}
