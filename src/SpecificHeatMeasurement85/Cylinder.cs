/*
 * Measures water into beakers. Touching the otherName source fills the cylinder, and touching
 * either beaker while it is full ends the emptying step once its pour time passes, then frees the
 * cylinder after waitTime.
 */
using System.Collections;
using Template;
using UnityEngine;
namespace SpecificHeatMeasurement85
{
    public class Cylinder : MonoBehaviour
    {
        [SerializeField] string otherName, firstBeakerName, secoundBeakerName;
        [SerializeField] FillingSolotion fillingSolotionWater;
        [SerializeField] float valueWater;
        [SerializeField] float waitTime;
        private RotateToEmpty rotateToEmpty;
        private int index = 1;
        bool isUsed = false;
        private void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName) && !isUsed)
            {
                isUsed = true;
                // Each fill is larger than the last: with valueWater 50, the first gives 50, the
                // second 100 and the third 150.
                fillingSolotionWater.Increase(valueWater * index++);
            }
            else if (other.name.Equals(firstBeakerName) && isUsed)
            {
                StartCoroutine(EndEmptyStep());
                StartCoroutine(DoPros());

            }
            else if (other.name.Equals(secoundBeakerName) && isUsed)
            {
                StartCoroutine(EndEmptyStep());
                StartCoroutine(DoPros());
            }

        }
        IEnumerator EndEmptyStep()
        {
            // The wait uses the pour time of RotateToEmpty's current target, as read when this
            // coroutine starts.
            yield return new WaitForSeconds(rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].timeToEmpty);
            StepsOrderManager.instance.SetStepCompleted();
        }
        IEnumerator DoPros()
        {
            yield return new WaitForSeconds(waitTime);
            // Clearing isUsed allows the next fill from the source.
            isUsed = false;
        }
    }
}
