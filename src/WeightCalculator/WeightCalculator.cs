/*
 * When an object with a Weight enters the trigger, it is snapped to the placeholder and becomes
 * the target weight; Update then counts the reading up at incrementValue per second.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class WeightCalculator : MonoBehaviour
    {

        [SerializeField]
        private Text weightText;

        [SerializeField]
        private Transform placeHolder;

        [SerializeField]
        private float incrementValue = 1f;

        private float currentWeight = 0f;
        private float itemWeight =0f;



        void Update()
        {
            if(currentWeight < itemWeight)
            {
                currentWeight += Time.deltaTime * incrementValue;
                weightText.text = currentWeight.ToString("0.0");
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<Weight>() == null) return;

            this.itemWeight = other.GetComponent<Weight>().GetWeight();
            // A lighter item restarts the reading from 0; a heavier one continues counting from
            // the current reading.
            if (this.currentWeight > this.itemWeight) this.currentWeight = 0f;

            other.transform.position = placeHolder.position;
        }
    }
}
