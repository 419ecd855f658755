/*
 * Shrinks the iron through a list of scales, one scale per call while the instruction index is 9.
 * It also tips the spoon to an emptying angle and returns it after one second, with drag rotation
 * off in between.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;

namespace Mixtures
{
    public class ScaledIron : MonoBehaviour
    {
        public GameObject spoon;
        public GameObject iron;
        public Vector3[] decreaseValues;
        /// <summary>
        /// Becomes true once val equals the number of scales; after that, ScaleSandInDish stops
        /// scaling.
        /// </summary>
        bool stillFill;
        int val;
        public void ScaleSandInDish()
        {
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                if (!stillFill)
                {
                    iron.transform.DOScale(decreaseValues[val], 0.3f);
                    val++;
                }

                // Checked after the increment so the final entry is still applied: with three
                // entries, the third call scales and then sets the flag.
                if (val == decreaseValues.Length)
                {
                    stillFill = true;
                }
            }
            
           
        }
        public void RotateSpoonToEmpty()
        {
            spoon.GetComponent<RotateWhenDrag>().enabled = false;
            spoon.transform.DORotate(new Vector3(-65, 120, -30), 0.5f);
            StartCoroutine(ResetRotate());
        }

        IEnumerator ResetRotate()
        {
            yield return new WaitForSeconds(1f);
            // Drag rotation is re-enabled before the 0.5 s tween back to the resting angle.
            spoon.GetComponent<RotateWhenDrag>().enabled = true;
            spoon.transform.DORotate(new Vector3(0, 90, 0), 0.5f);
        }
    }
}
