/*
 * Changes what a FillItem pours and where the pour goes, stepping through fillOtherObject by
 * counter. Each changeObject puts the matching object into fillObjects[0] and resets fillAmount to
 * 100. It then leaves otherObjects[2] as the only named target, "Beaker", and clears the names of
 * the other two, so at least three otherObjects are needed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Template;

namespace PopcornPressure_DORDEREN_12
{
    [System.Serializable]
    public class FillOtherObject
    {
        public int index;
        public GameObject fillObject;
    }

    public class FillEditor : MonoBehaviour
    {
        public FillItem fillItem;
        public RotateToEmpty rotateToEmpty;
        public Transform posEmpty;
        public FillOtherObject[] fillOtherObject;
        public int counter;
        public void changeObject()
        {
            for (int i = 0; i < fillOtherObject.Length; i++)
            {

                // Only the first entry matching counter is used, and counter then moves on by one.
                // A call with no match changes nothing.
                if (fillOtherObject[i].index == counter)
                {
                    fillItem.fillObjects[0] = fillOtherObject[i].fillObject;
                    fillItem.fillAmount = 100;
                    rotateToEmpty.otherObjects[2].otherName = "Beaker";
                    rotateToEmpty.otherObjects[0].otherName = null;
                    rotateToEmpty.otherObjects[1].otherName = null;
                    counter++;
                    return;
                }
            }
        }
        /// <summary>
        /// The argument is used as a delay in seconds. CompleteDrag only waits that long and then
        /// ends.
        /// </summary>
        public void endDrag(float stepIndex)
        {
            StartCoroutine(CompleteDrag(stepIndex));
        }
        IEnumerator CompleteDrag(float stepIndex)
        {
            yield return new WaitForSeconds(stepIndex);            
        }
    }
}
