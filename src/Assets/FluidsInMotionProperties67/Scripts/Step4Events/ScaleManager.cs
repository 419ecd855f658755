/*
 * Shared access point for the scale. Other scripts set the displayed weight, its increment and its
 * digit count through the instance, and HaveBeakers raises onDone once every listed checker
 * reports a beaker.
 */
using UnityEngine;
using CalculateWeight;
using UnityEngine.Events;
namespace ChemicalEquation
{
    // in this script we handle the scale to fkip in up or down 
    public class ScaleManager : MonoBehaviour
    {
        public static ScaleManager instance;
        [SerializeField]
        ObjectsWeight objectsWeight;
        [SerializeField]
        ResetBalaneChecker[] checker;
        [SerializeField]
        UnityEvent onDone;
        private void Awake()
        {
            // The first instance to wake keeps the slot; later ones don't replace it.
            if (instance == null) {
                instance = this;
            }
        }
        public void SetScaleCurrentWieght(float x, float incrementValue, int numberOfDigits)
        {
            objectsWeight.numberOfDigits = numberOfDigits;
            objectsWeight.DigitsFormat(numberOfDigits);
            objectsWeight.increaseValue = incrementValue;
            objectsWeight.itemWeight = x;
        }

        public void HaveBeakers()
        {
            int currentBeakers = 0;
            for (int i = 0; i < checker.Length; i++) {
                if (checker[i].haveBeaker) {
                    currentBeakers += 1;
                }
                // The count can only equal the length on the last pass, so onDone fires at most
                // once per call and only when all checkers have a beaker. An empty array never
                // fires it.
                if (currentBeakers == checker.Length) {
                    onDone.Invoke();
                }
            }
        }
    }
}
