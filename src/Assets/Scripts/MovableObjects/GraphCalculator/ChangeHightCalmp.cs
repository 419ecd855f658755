/*
 * Trigger zone that changes the vertical limits of an ObjectHight entering it and restores them on
 * exit. OnTriggerEnter matches the collider's name against each entry's accessObjectsName. It
 * stores the object's current limits as defaults and starts easing toward that entry's limits.
 * OnTriggerExit starts easing back to the stored defaults. Update performs the easing every frame
 * until the values compare equal to their targets.
 */
using UnityEngine;

namespace Template
{
    [System.Serializable]
    public class CalmpHightValues
    {
        public string[] accessObjectsName;
        public float yHightMin;
        public float yHightMax;
        public bool shouldReset = true;
    }
    public class ChangeHightCalmp : MonoBehaviour
    {
        public CalmpHightValues[] clampValues;

        /// <summary>
        /// Lerp fraction applied per frame, clamped to 0..1. At 1 the limits jump straight to the
        /// target; at 0.5 a min going from 0 to 2 reads 1, 1.5, 1.75 and so on.
        /// </summary>
        public float speedMove = 1;
        /// <summary>
        /// One shared reference, so a second object entering replaces the first as the one being
        /// eased.
        /// </summary>
        ObjectHight calmpScript;
        int currentIndex;

        //Flags
        bool activeChangeValues;
        bool activeResetValues;


        public float yHightMinDefault;
        public float yHightMaxDefault;


        private void Update()
        {
            if (activeChangeValues)
            {
                calmpScript.yHightMin = Mathf.Lerp(calmpScript.yHightMin, clampValues[currentIndex].yHightMin, speedMove);
                calmpScript.yHightMax = Mathf.Lerp(calmpScript.yHightMax, clampValues[currentIndex].yHightMax, speedMove);
                if (calmpScript.yHightMin == clampValues[currentIndex].yHightMin && calmpScript.yHightMax == clampValues[currentIndex].yHightMax)
                {
                    activeChangeValues = false;
                }
            }
            if (activeResetValues)
            {
                calmpScript.yHightMin = Mathf.Lerp(calmpScript.yHightMin, yHightMinDefault, speedMove);
                calmpScript.yHightMax = Mathf.Lerp(calmpScript.yHightMax, yHightMaxDefault, speedMove);
                if (calmpScript.yHightMin == yHightMinDefault && calmpScript.yHightMax == yHightMaxDefault)
                {
                    activeResetValues = false;
                }
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!other.GetComponent<ObjectHight>()) return;
            calmpScript = other.GetComponent<ObjectHight>();
            // When several entries match the name, the last one wins, because each match
            // overwrites currentIndex.
            for (int i = 0; i < clampValues.Length; i++)
            {
                if (calmpScript && FindStringHelper.InArray(other.name, clampValues[i].accessObjectsName))
                {
                    currentIndex = i;

                    // Defaults are captured at entry time, so entering while a reset is still
                    // easing stores the partly eased limits.
                    yHightMinDefault = calmpScript.yHightMin;
                    yHightMaxDefault = calmpScript.yHightMax;

                    activeChangeValues = true;
                    activeResetValues = false;
                }
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (!other.GetComponent<ObjectHight>()) return;
            calmpScript = other.GetComponent<ObjectHight>();
            for (int i = 0; i < clampValues.Length; i++)
            {
                if (calmpScript && FindStringHelper.InArray(other.name, clampValues[i].accessObjectsName))
                {
                    currentIndex = i;

                    // Starting the reset cancels any change still in progress, so the two easings
                    // never run together.
                    activeResetValues = true;
                    activeChangeValues = false;
                }
            }
        }


    }
}
