/*
 * Holds an inspector-filled table of robot messages and forwards the entry at the given index to
 * MessageRobot, either with its experiment type or through the shared-database variant, which
 * takes no experiment type.
 */
using System;
using UnityEngine;

namespace Template
{
    [Serializable] 
    public class MessageData
    {
        public string key;
        public float time;

        public bool activeAfterTime;

        public MessageSize messageSize;

        public ExpiremntType expiremntType;
    }

    public class ShowRobotMessage : MonoBehaviour
    {
        /// <summary>
        /// key, time, activeAfterTime and messageSize are passed unchanged; an index outside this
        /// array throws IndexOutOfRangeException.
        /// </summary>
        public MessageData[] messageData;

        public void ShowMessage(int index)
        {

            MessageRobot.instance.ShowTextMessageWithSizeEXPType(
                
                       messageData[index].key, 
                       messageData[index].activeAfterTime,
                       messageData[index].time,
                       messageData[index].messageSize
                     , messageData[index].expiremntType
                    );
        }   

        public void ShowShareMessage (int index)
        {
            MessageRobot.instance.ShowTextMessageWithShareDBWithSize
                (messageData[index].key,
                messageData[index].activeAfterTime,
                messageData[index].time,
                messageData[index].messageSize);


        }
    }
}
