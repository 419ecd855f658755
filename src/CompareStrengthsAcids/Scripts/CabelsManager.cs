/*
 * Tracks the cables of one dish. Once every CableStep reports its cable added, it waits one
 * second, then shows the lamp object, marks the dish complete, turns on every highlight status in
 * the dish's first rule and raises onAdded for listeners such as TablePanel.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;


namespace CompareStrengthsAcids
{
    #region c
    public class CabelsManager : MonoBehaviour
    {
        public CableStep[] cableStep;
        public GameObject LambMaterial;
        public HighlightObject dish;
        public bool AllInDish;
        public UnityEvent onAdded;

        public void LightBulb()
        {
            int eventCount = 0;
            // eventCount can only equal the array length on the last pass, so the wait starts only
            // when every cable is in; an empty array never starts it.
            for (int i = 0; i < cableStep.Length; i++)
            {
                if (cableStep[i].cabelsAdded)
                {
                    eventCount++;
                }
                if (eventCount == cableStep.Length)
                {
                    StartCoroutine(TimeWait());
                }
            }
        }

        IEnumerator TimeWait()
        {
            yield return new WaitForSeconds(1);
            LambMaterial.SetActive(true);
            AllInDish = true;
            ActiveHighlight();
            onAdded.Invoke();
        }

        void ActiveHighlight()
        {
            for (int i = 0; i < dish.activeRules[0].objectStatus.Length; i++)
            {
                if (i > dish.activeRules[0].objectStatus.Length)
                {
                    return;
                }
                dish.activeRules[0].objectStatus[i].isActive = true;
            }
        }
    }
    #endregion
}
