/*
 * Locks a cable in place when it touches its dish and animates it onto its mounting point,
 * exposing cabelsAdded for CabelsManager and TablePanel to count.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace CompareStrengthsAcids
{
    #region c
    public class CableStep : MonoBehaviour
    {
        public string dishName;
        public GameObject cabels;
        public HighlightObject dish;
        public Transform postion;
        public Transform postion1;
        public bool cabelsAdded;
        private void OnTriggerEnter(Collider other)
        {
            // Blocking drag, repositioning and the collider keeps the cable from being picked up
            // or triggering again.
            if (other.gameObject.name == dishName)
            {
                cabels.GetComponent<DragGameObject>().blockDrag = true;
                cabels.GetComponent<RepostionObject>().enabled = false;
                cabels.GetComponent<Collider>().enabled = false;
            }
        }

        public void SetCabelsPositions()
        {
            Sequence animationSeq = DOTween.Sequence();
            // Moves to postion1 over half a second, then rotates and moves to postion together
            // over another half second.
            animationSeq.Append(cabels.transform.DOMove(postion1.transform.position, 0.5f)).OnComplete(() =>
            {
                cabels.transform.DORotate(postion.transform.eulerAngles, 0.5f);
                cabels.transform.DOMove(postion.transform.position, 0.5f);
            });

            // Set as soon as the animation starts, not when it ends.
            cabelsAdded = true;
        }
    }
    #endregion
}
