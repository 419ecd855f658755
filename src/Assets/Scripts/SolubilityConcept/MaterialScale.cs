/*
 * Each time the named spoon enters while not full, the current material object is hidden and the
 * next is shown, stopping at the last entry of materials.
 */
using UnityEngine;
using TMPro;
using SpoonCollector;
namespace SolubilityConcept {
    public class MaterialScale : MonoBehaviour {
        public Spoon spoon;
        public GameObject[] materials;

        int count;
        void OnTriggerEnter (Collider other) {
            if (other.name.Equals(spoon.name) && !spoon.isFull && count<materials.Length - 1)
            {   
                materials [ count ].SetActive (false);
                count++;
                materials [ count ].SetActive (true);

            }
        }
    }
}
