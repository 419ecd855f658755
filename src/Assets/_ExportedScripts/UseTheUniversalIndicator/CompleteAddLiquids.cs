/*
 * Holds one completion flag that WatchGlassesManager counts; TomatoDone and YougertDone both set
 * it to true.
 */
using UnityEngine;

namespace UseTheUniversalIndicator
{
    public class CompleteAddLiquids : MonoBehaviour
    {
        public bool isComplete;

        public void TomatoDone()
        {
            isComplete = true;
        }

        public void YougertDone()
        {
            isComplete = true;
        }
    }
}
