/*
 * Counts spoonfuls of sand added to a beaker. Each call grows the sand pile to a preset scale and
 * updates an on-screen counter. The counter is shown only when the instruction index is 4.
 */
using UnityEngine;
using Template;
using DG.Tweening;
using TMPro;
namespace PurificationOfWater_JO_254
{
    public class SandSpoon : MonoBehaviour
    {
        public GameObject sandDrip;
        private bool isSandCompleted;
        public SimpleSpoon beaker;
        public Vector3[] scaleValues;
        public GameObject spatula;
        public TextMeshProUGUI counter;
        public GameObject counterLog;
        int count;
        public void EnableCount()
        {
            if (ListInstructionsManager.instance.currentIndex == 4)
            {
                counterLog.SetActive(true);
            }
        }
        /// <summary>
        /// index picks the target scale in scaleValues, while count simply goes up by one each
        /// call. For example, two calls with indexes 0 and 1 show "2".
        /// </summary>
        public void AddSandIn(int index)
        {
            // Nothing changes while isSandCompleted is true.
            if (!isSandCompleted)
            {
                sandDrip.transform.DOScale(scaleValues[index], 1);
                count++;
                counter.text = count.ToString();
            }
        }
    }
}
