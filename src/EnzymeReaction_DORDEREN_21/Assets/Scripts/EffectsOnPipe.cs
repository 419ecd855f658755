/*
 * ChangeFoamVaule shows the foam object and raises its fill by increaseValue. EnableFoum shows a
 * separate foam object, but only when the instruction list is at index and haveFoum is set. The
 * Play property wraps the play field.
 */
using Template;
using UnityEngine;
namespace EnzymeReaction_DORDEREN_21
{
    public class EffectsOnPipe : MonoBehaviour
    {
        public FillingSolotion fillFoum;
        public GameObject foumObject;
        public GameObject foum;
        public float increaseValue;
        public int index;
        public bool haveFoum;
        public bool play;

        public bool Play { get => play; set => play = value; }

        public void ChangeFoamVaule()
        {
            foumObject.SetActive(true);
            fillFoum.Increase(increaseValue);
        }
        public void EnableFoum()
        {
           
            // Calls made at any other instruction index, or with haveFoum off, change nothing.
            if (ListInstructionsManager.instance.currentIndex == index && haveFoum){
                
            foum.SetActive(true);

            }
        }
    }
}
