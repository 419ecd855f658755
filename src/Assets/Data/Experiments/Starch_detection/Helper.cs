/*
 * Changes tool settings at runtime. One method points spoon slot 2 at the tong-beaker collider
 * name in both of its lists. The other sets the second tool index of rule 1 to 7 on three tools.
 */
using Template;
using UnityEngine;

namespace Starch_detection
{
    public class Helper : MonoBehaviour
    {
        public SimpleSpoon simpleSpoon;
        public InterActionControl tong;
        public InterActionControl lighter;
        public InterActionControl dropper;
        public void OnTongFill()
        {
            simpleSpoon.otherFillValues[2].otherFillName = "FillTongBeakerCollider";
            simpleSpoon.itemsStr[2] = "FillTongBeakerCollider";
        }

        public void AssignNewValue()
        {
            tong.rulesTool[1].toolIndex[1] = 7;
            lighter.rulesTool[1].toolIndex[1] = 7;
            dropper.rulesTool[1].toolIndex[1] = 7;
        }
    }
}
