/*
 * Clicking this object's collider shows the robot message keyed by messageRobot as a small
 * instruction, but only while Active is true.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
namespace WhatDoIKnowAboutPine383
{
    public class OnClickCone : MonoBehaviour
    {
        public string messageRobot;
        public bool active;
        public bool Active { get => active; set => active = value; }

        private void OnMouseDown()
        {
            if (Active)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageRobot, false, 3f, MessageSize.Samll, ExpiremntType.Instruction);
            }
        }
    }
}
