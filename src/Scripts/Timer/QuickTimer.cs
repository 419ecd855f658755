/*
 * Sets Timer.instance.quickTime, the multiplier Timer applies to deltaTime, from either the
 * Inspector value or a passed value. timerIsQuick records whether a speed-up is meant to be on.
 */
using UnityEngine;

namespace Template
{
    public class QuickTimer : MonoBehaviour
    {
        public float quickValue;

        public bool timerIsQuick;

        public void QuickTime()
        {
            timerIsQuick = true;
            Timer.instance.quickTime = quickValue;
        }
        public void SetQuickTimer(float quickValue)
        {
            Timer.instance.quickTime = quickValue;
        }
        public void SpeedQuickTimer(float quickValue, bool isQuick)
        {
            timerIsQuick = isQuick;
            Timer.instance.quickTime = quickValue;
        }

    }
}
