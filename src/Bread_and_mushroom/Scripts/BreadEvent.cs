/*
 * One click on the bread opens every bag: each FillingSolotion is raised by its own currentFill
 * and marked opened. The OpenBag coroutine then moves the bread to breadPoint and completes step
 * 7. CloseBag lowers every bag with Decrease(0).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using DG.Tweening;

namespace Bread_and_mushroom
{
    /// <summary>
    /// Per-bag settings: currentFill is the amount passed to Increase when the bread is clicked.
    /// </summary>
    [Serializable]
    public class BagEffects
    {
        public FillingSolotion bag;
        public float currentFill;
        public bool isOpened;
    }
    public class BreadEvent : MonoBehaviour
    {

        public BagEffects[] bag;
        public GameObject bread;
        public Transform breadPoint;
        public float currentFill;
        /// <summary>
        /// Makes the click one-shot; CloseBag doesn't clear it.
        /// </summary>
        bool bagClicked;


        private void OnMouseDown()
        {

            if (!bagClicked)
            {
                foreach (var item in bag)
                {
                    item.bag.Increase(item.currentFill);
                    item.isOpened = true;
                }
                StartCoroutine(OpenBag());
                bagClicked = true;
            }
        }

        IEnumerator OpenBag()
        {
            foreach (var item in bag)
            {
                // OnMouseDown sets isOpened on every bag before the coroutine starts, so the
                // condition already holds and the bread move and SetStepCompleted(7) run once per
                // bag.
                yield return new WaitUntil(() => item.isOpened == true);
                {
                    bread.transform.DOMove(breadPoint.position, 1);
                    StepsOrderTemplate.instance.SetStepCompleted(7);
                }
            }
        }
        public void CloseBag()
        {
            foreach (var item in bag)
            {
                item.bag.Decrease(0);
            }
        }
    }
}
