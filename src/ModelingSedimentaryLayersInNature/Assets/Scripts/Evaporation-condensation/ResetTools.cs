/*
 * Returns the ruler to a usable state after a measurement. ResetRuler blocks dragging, lets
 * RepostionObject move the ruler back, and re-enables RotateWhenDrag and both timer buttons. It
 * then starts a coroutine that, after 1.5 seconds, turns the assigned collider and this object's
 * own collider back on and unfixes the first FixObjectV1 entry. The components are fetched in
 * Start, so ResetRuler must not run before Start.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Evaporation_condensation
{
    public class ResetTools : MonoBehaviour
    {
        FixObjectV1 fixObject;
        RepostionObject repostion;
        DragGameObject dragGame;
        RotateWhenDrag whenDrag;
        BlockDragObjects dragObjects;
        public  Collider collider;
        public Button timerButton;
        public Button timerButtonEN;
        public ExperimentManager experimentManager;
        Collider rulerCollider; 
        private void Start()
        {
            fixObject = GetComponent<FixObjectV1>();
            repostion = GetComponent<RepostionObject>();
            dragGame = GetComponent<DragGameObject>();
            whenDrag = GetComponent<RotateWhenDrag>();
            rulerCollider = GetComponent<Collider>();
            dragObjects = GetComponent<BlockDragObjects>();
        }

        public void ResetRuler()
        {
            dragObjects.BlockDarg();
            repostion.activeRepostion = true;
            whenDrag.enabled = true;
            timerButton.interactable = true;
            timerButtonEN.interactable = true;
            StartCoroutine(EnabledCollider());
            // On instruction step 5 the return only skips the timer text update, because the
            // collider coroutine has already been started.
            if (ListInstructionsManager.instance.currentIndex == 5)
            {
                return;
            }
            experimentManager.ChangeTimerText();
        }

        IEnumerator EnabledCollider()
        {
            yield return new WaitForSeconds(1.5f);
            collider.enabled = true;
            rulerCollider.enabled = true;
            fixObject.fixObjectData[0].isFixed = false;
        }
    }

}
