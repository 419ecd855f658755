/*
 * Reacts to this beaker touching the object named otherBeakerName. When the beaker is filled and
 * being dragged, it unlocks the table input if one sits on the same object, then raises onDone.
 * When the beaker is empty and instruction 6 is current, it starts the liquid filling instead.
 * ChangeColor switches on the reaction object, raises the poured liquid and recolors it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Liquid;
using UnityEngine.Events;
using Template;
namespace ChemicalEquation
{
    //this script help us to checkif the blue beaker is empty or not and make step complete while putting the blue beaker
    // on the white beaker
    public class Beaker : MonoBehaviour
    {
        public bool isFilled;
        [SerializeField]
        float timeToSkip = 5f;
        [SerializeField]
        float timeToStartIncremnt = 2f;
        [SerializeField]
        string otherName;
        [SerializeField]
        string otherBeakerName;
        [SerializeField]
        Transform refPoint;
        [SerializeField]
        FillEmptyLiquid fillEmptyLiquid;

        // the lequid it self
        [SerializeField]
        LiquidContainer liquidContainer;
        [SerializeField]
        Color yellow;

        // other component

        [SerializeField]
        DragGameObject dragGameObject;
        [SerializeField]
        FillingSolotion pourLiquid;
        [SerializeField]
        GameObject reaction;
        [SerializeField]
        GameObject liquidGameObject;
        [SerializeField]
        CalculateWeight.ObjectsWeight objectsWeight;
        [SerializeField]
        UnityEvent onDone;
        public Transform beakerRefPoint;
        public bool IsFilled { get => isFilled; set => isFilled = value; }

        // Start is called before the first frame update
        void Start()
        {
            // Start resets isFilled, so an inspector value doesn't carry into play, and IsFilled
            // must be set later for the first trigger branch to run.
            isFilled = false;
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherBeakerName)
                && dragGameObject.isDraging
                && isFilled) {
                if (GetComponent<TableUiReference>()) {
                    GetComponent<TableUiReference>().EnableTMpInput();
                }
                onDone.Invoke();
            }
            else if (other.name.Equals(otherBeakerName)
                && !isFilled
                && ListInstructionsManager.instance.currentIndex == 6) {
                // The fill only starts when currentIndex is exactly 6; on other steps an empty
                // beaker touching the other beaker does nothing.
                fillEmptyLiquid.startIncrment = true;
            }
        }
        /// <summary>
        /// Waits timeToStartIncremnt seconds and then flags the FillEmptyLiquid to decrease.
        /// </summary>
        IEnumerator StartDecrment()
        {
            yield return new WaitForSeconds(timeToStartIncremnt);
            fillEmptyLiquid.startDecrment = true;
        }
        public void ChangeColor()
        {
            reaction.SetActive(true);
            pourLiquid.Increase(16f);
            // Reading .material gives this renderer its own material instance, so only this liquid
            // turns yellow.
            pourLiquid.GetComponent<SkinnedMeshRenderer>().material.color = yellow;
        }
    }
}
