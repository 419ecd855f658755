/*
 * Moves and rotates a bag to a target transform while filling it, and sends it back to its
 * starting pose while emptying it. Both moves are tweened over timeToChange seconds with DOTween.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace temperature_growth_bread
{
    public class FillBags : MonoBehaviour
    {
        public FillingSolotion bag;
        public Transform point;
        public float timeToChange;
        public GameObject toast;
        Vector3 initPoint;
        Vector3 initRotate;
        void Start()
        {
            // The start pose is captured once, and ResetBagRotation returns the bag there.
            initPoint = bag.transform.position;
            initRotate = bag.transform.rotation.eulerAngles;
        }

        /// <summary>
        /// The context menu entry lets the fill be triggered from the Inspector.
        /// </summary>
        [ContextMenu("Test")]
        public void ChangeBagRotation()
        {
            bag.transform.DOMove(point.transform.position, timeToChange);
            bag.transform.DORotate(point.transform.rotation.eulerAngles, timeToChange);
            bag.Increase(100);
        }

        public void ResetBagRotation()
        {
            bag.transform.DOMove(initPoint, timeToChange);
            bag.transform.DORotate(initRotate, timeToChange);
            bag.Decrease(0);
        }
    }
}
