/*
 * Tracks whether every CabelsStep has its cable placed. Each step calls CompleteAddCable after a
 * placement. Once all are placed it starts the coil animation, completes step 6 and sets stepDone
 * on every cable, so their triggers stop reporting. instance is set in Start, so any calls made
 * before Start see no instance.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;

namespace ElectricMotor
{
    public class CabelsManager : MonoBehaviour
    {
        public static CabelsManager instance;
        public CabelsStep[] cabels;
        public Animator coilAnimation;
        public string animationBoolName;
        public string animationName;
        void Start()
        {
            instance = this;
        }


        /// <summary>
        /// num is only equal to cabels.Length on the last pass of the loop, and only when every
        /// cable is added. For example, with 3 cables all placed, num reaches 3 at i = 2.
        /// </summary>
        public void CompleteAddCable()
        {
            var num = 0;
            for (int i = 0; i < cabels.Length; i++)
            {
                if (cabels[i].isCableAdded) num++;
                if(num == cabels.Length)
                {
                    // The animator is enabled first so that SetBool and Play take effect on it.
                    coilAnimation.enabled = true;
                    coilAnimation.SetBool(animationBoolName, true);
                    coilAnimation.Play(animationName);
                    StepsOrderManager.instance.SetStepCompleted(6);
                    foreach (var item in cabels)
                    {
                        item.stepDone = true;
                    }
                }
            }
        }

        IEnumerator GoNext()
        {
            yield return new WaitForSeconds(2);
        }
    }
}
