/*
 * When a collider whose GameObject name equals objectName enters this trigger, the weight model is
 * swapped, the configured animation plays and every linked input field becomes editable. The
 * Animator stays enabled until something calls DisableAnimator.
 */
using Template;
using TMPro;
using UnityEngine;

namespace Hooks_Law_207_JO
{
    public class WeightStep : MonoBehaviour
    {
        public string objectName, boolName, AnimName;
        public Animator animatior;
        public GameObject oldWeight;
        public GameObject newWeight;
        public TMP_InputField[] inputField;

        private void OnTriggerEnter(Collider other)
        {
            // The match is on the exact name string, so an object whose name differs at all, such
            // as one with a "(Clone)" suffix, does not trigger the step.
            if (other.gameObject.name == objectName)
            {
                InteractionTools.instance.ActiveAll();
                HookWithWeight();
            }
        }

        void HookWithWeight()
        {
            oldWeight.SetActive(false);
            newWeight.SetActive(true);
            animatior.enabled = true;
            animatior.SetBool(boolName, true);
            animatior.Play(AnimName);
            foreach (var item in inputField)
            {
                item.interactable= true;
            }
        }
        public void DisableAnimator()
        {
            animatior.enabled = false;
        }
    }
}
