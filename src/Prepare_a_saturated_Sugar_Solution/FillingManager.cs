/*
 * Scales two powder objects through ShrinkObject components and counts emptied items in a text
 * label. DecreaseValue shrinks shrink[0] by an amount that grows with each call, and after enough
 * calls it moves the first movement element's target.
 */
using UnityEngine;
using TMPro;
using Template;
namespace Prepare_a_saturated_Sugar_Solution
{
    public class FillingManager : MonoBehaviour
    {
        public ShrinkObject[] shrink;
        private int counter;
        public int increase;
        public TextMeshProUGUI text;
        public MoveToPoint move;
        public Transform newPoint,newPoint1;
        float decreasedValue=0.02f;
        public void DecreaseValue(float valueOfDecreasing)
        {

            if (counter == 0)
            {
                shrink[0].sizeshrink = new Vector3(valueOfDecreasing, valueOfDecreasing, valueOfDecreasing);
                shrink[0].Play();
            }
            // Trace for an argument v: calls one to five give v, v - 0.02, v - 0.02, v - 0.07 and
            // v - 0.12, because decreasedValue only grows from the fourth call on and keeps its
            // total across calls.
            if (counter > 0)
            {
                if (counter > 2)
                {
                    decreasedValue = decreasedValue + 0.05f;
                }
                shrink[0].sizeshrink = new Vector3(valueOfDecreasing - decreasedValue, valueOfDecreasing - decreasedValue, valueOfDecreasing - decreasedValue);
                shrink[0].Play();
            }
            counter++;
            // From the fifth call on the move target becomes newPoint, and from the seventh call
            // on newPoint1 overwrites it each time.
            if (counter > 4)
            {
                move.movmentElements[0].movePoint = newPoint;
            }
            if (counter > 6)
            {
                move.movmentElements[0].movePoint = newPoint1;
            }

        }

        public void IncreaseValue(float valueOfIncreasing)
        {
            shrink[1].sizeshrink = new Vector3(valueOfIncreasing, valueOfIncreasing, valueOfIncreasing);
            shrink[1].Play();

        }
        public void DecreaseSeconedPowder()
        {
            shrink[1].sizeshrink = new Vector3(0, 0, 0);
            shrink[1].Play();
        }
        public void ChnageValueOfEmpty()
        {
            increase=increase + 1;
            text.text = increase.ToString();
        }

    }
}
