/*
 * Reacts to the named object touching the ruler at two instruction steps. At startStepIndex it
 * shows tipStart and fires onStart; at endStepIndex it shows tipEnd and fires onEnd; at other
 * steps it does nothing. Each tip stays visible for the timeToEmpty of the first RotateToEmpty
 * target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using UnityEngine.Events;
namespace HowDoesTheCandleChange543
{
    public class RulerEvent : MonoBehaviour
    {
        public string otherName;
        public int startStepIndex, endStepIndex;
        public GameObject tipStart, tipEnd;
        public UnityEvent onStart, onEnd;
        RotateToEmpty rotateToEmpty;
        void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
        }
        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName))
            {
                if (ListInstructionsManager.instance.currentIndex == startStepIndex)
                {
                    StartCoroutine(EnableTip(tipStart));
                    onStart.Invoke();
                }
                else if (ListInstructionsManager.instance.currentIndex == endStepIndex)
                {
                    StartCoroutine(EnableTip(tipEnd));
                    onEnd.Invoke();
                }
            }
        }

        IEnumerator EnableTip(GameObject tip)
        {
            tip.SetActive(true);
            // Requires rotateToEmpty.otherObjects to have at least one entry.
            yield return new WaitForSeconds(rotateToEmpty.otherObjects[0].timeToEmpty);
            tip.SetActive(false);
        }
        public void ChangeMaterialColor(SkinnedMeshRenderer skinnedMeshRenderer)
        {
            // materials returns an array of the renderer's material instances; assigning the
            // edited array back applies the black colour to the first slot.
            Material[] mArray = skinnedMeshRenderer.materials;
            mArray[0].color = Color.black;
            skinnedMeshRenderer.materials = mArray;
        }
    }
}
