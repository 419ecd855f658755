/*
 * Shows a small instruction message, keyed by messageKey, when this object is clicked while its
 * drag is blocked or its MeasureConroller is done.
 */
using UnityEngine;
using Template;

namespace MeasuringTools
{
    public class WrongTools : MonoBehaviour
    {
        public string messageKey;
        private void OnMouseDown()
        {

            if (GetComponent<DragGameObject>())
            {
                if (GetComponent<DragGameObject>().blockDrag)
                {
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageKey, false, 4f, MessageSize.Samll, ExpiremntType.Instruction);
                
                }
            }
            // The two checks are independent, so an object that matches both shows the message
            // twice.
            if (GetComponent<MeasureConroller>())
            {
                if (GetComponent<MeasureConroller>().isDone)
                {
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageKey, false, 4f, MessageSize.Samll, ExpiremntType.Instruction);
                }
            }
            
        }
    }
}
