/*
 * Drives a weighing scale. When the named object enters its trigger while being dragged and not
 * yet done, the scale records that object's weight and mass, reveals the next two pairs of input
 * fields and plays an animator trigger named after the mass. onWeightEnd, fired by the validators,
 * plays the back animation. Once the animator is back in its init state, the scale is freed for
 * the next object. inputs is walked forward by currentIndex, so the array must be ordered in the
 * same order as the weighings.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using StaticNotifyRule;
namespace MassAndWeight63
{
    public class Balance : MonoBehaviour
    {
        public static Balance instance;
        public UnityEvent onWeightStart, onWeightEnd;
        [SerializeField] string otherName;
        [SerializeField] GameObject[] inputs;
        public bool isUsed;
        public float currentWeight;
        public float currentMass;
        public float finalValue;
        Weight weight;
        /// <summary>
        /// Position of the next unrevealed input. It advances by 4 per weighing, and by 6 more in
        /// EndWeight when it reaches 12.
        /// </summary>
        int currentIndex;
        Animator animator;
        StaticObject staticObject;
        public StepDataArray stepDataArray;
        void Awake()
        {
            instance = this;
            animator = GetComponent<Animator>();
            staticObject = GetComponent<StaticObject>();
            stepDataArray = GetComponent<StepDataArray>();
        }

        void Start()
        {
            onWeightEnd.AddListener(EndWeight);
        }
        void OnTriggerEnter(Collider other)
        {
            // isUsed blocks a second object until WaitAnimation clears it.
            if (other.name.Equals(otherName) && !isUsed)
            {
                weight = other.GetComponent<Weight>();
                if (other.GetComponent<Template.DragGameObject>().isDraging && !weight.isDone)
                {
                    onWeightStart.Invoke(); isUsed = true;
                    staticObject.isDone = true;
                    inputs[currentIndex].SetActive(true);
                    inputs[currentIndex + 1].SetActive(true);
                    currentIndex += 2;
                    inputs[currentIndex].SetActive(true);
                    inputs[currentIndex + 1].SetActive(true);
                    currentIndex += 2;
                    currentWeight = weight.currentWeight;
                    currentMass = weight.currentMass;
                    // The trigger name is the mass with one decimal in invariant culture, e.g. a
                    // mass of 2 gives "2.0", so the animator needs a trigger for each mass used.
                    animator.SetTrigger(currentMass.ToString("0.0", CultureInfo.InvariantCulture));
                }
            }
        }

        void EndWeight()
        {
            animator.SetTrigger("back");
            // After three weighings currentIndex is 12. The six further inputs are then revealed
            // once, and currentMass is replaced by finalValue for the validators that read it
            // next.
            if (currentIndex == 12)
            {
                currentMass = finalValue;
                inputs[currentIndex].SetActive(true);
                inputs[currentIndex + 1].SetActive(true);
                inputs[currentIndex + 2].SetActive(true);
                currentIndex += 3;
                inputs[currentIndex].SetActive(true);
                inputs[currentIndex + 1].SetActive(true);
                inputs[currentIndex + 2].SetActive(true);
                currentIndex += 3;
            }
            StartCoroutine(WaitAnimation());
        }
        IEnumerator WaitAnimation()
        {
            // Waits until layer 0 is in the state named init before clearing the locks, so nothing
            // can be weighed while the back animation plays.
            yield return new WaitUntil(() => animator.GetCurrentAnimatorStateInfo(0).IsName("init"));
            isUsed = false;
            staticObject.isDone = false;
        }
    }
}
