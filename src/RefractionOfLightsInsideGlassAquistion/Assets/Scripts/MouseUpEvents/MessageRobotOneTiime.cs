/*
 * Shows the robot message at indexMessage through the attached ShowRobotMessage each time
 * ShowMessage is called, until IsDone is set. Nothing in this class sets it, so the property is
 * the only way to stop the message.
 */
using UnityEngine;
using Template;

namespace RefractionOfLightInsideGlass397

{
    public class MessageRobotOneTiime : MonoBehaviour
    {
        public int indexMessage;
        private ShowRobotMessage showRobotMessage;
        private bool isDone;
        public bool IsDone { get => isDone; set => isDone = value; }

        private void Awake()
        {
            showRobotMessage = GetComponent<ShowRobotMessage>();
        }
        public void ShowMessage()
        {
            if (!isDone)
            {
                showRobotMessage.ShowMessage(indexMessage);
            }
        }
    }
}
