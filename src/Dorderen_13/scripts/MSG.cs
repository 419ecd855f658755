/*
 * Shows the given text through MessageRobot with a small message size, false and 1 as the other
 * arguments.
 */
using UnityEngine;
using Template;
namespace FreezingPointDrop_DORDEREN_13
{
    public class MSG : MonoBehaviour
    {
        public void robot(string text)
        {
            MessageRobot.instance.ShowTextMessageWithSize(text, false, 1, MessageSize.Samll);
        }
    }
}
