/*
 * Shows a robot text message for the given key through the shared database lookup, using a
 * duration argument of 4.
 */
using Template;
using UnityEngine;

namespace DensityCurrents_JO_252
{
    public class RobotMessageAlert : MonoBehaviour
    {
        public void AlertMessage(string key)
        {
            MessageRobot.instance.ShowTextMessageWithShareDB(key, false, 4);
        }
    }
}
