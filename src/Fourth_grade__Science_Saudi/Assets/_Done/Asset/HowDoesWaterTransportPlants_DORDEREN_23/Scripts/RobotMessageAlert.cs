/*
 * AlertMessage shows the NotifyCanGoNext message for 4 seconds through MessageRobot's
 * shared-database variant.
 */
using UnityEngine;
using Template;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    public class RobotMessageAlert : MonoBehaviour
    {
        public const string NotifyCanGoNext = "NotifyCanGoNext";
        public void AlertMessage()
        {
            MessageRobot.instance.ShowTextMessageWithShareDB(NotifyCanGoNext, false, 4f);
        }
    }
}
