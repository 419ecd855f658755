/*
 * Lets the tongs pick up one carry object on contact and carry it as a child. It sets the object
 * and the glass cap down at their final places when the final place is touched or the mouse is
 * released while holding.
 */
using Template;
using UnityEngine;
using PopcornPressure_DORDEREN_12;
using UnityEngine.Events;
using DG.Tweening;

namespace PopcornPressure_DORDEREN_12
{
    #region O
    public class Tongs : MonoBehaviour
    {
        bool isHold = false;
        public GameObject RightPart;
        public GameObject LeftPart;
        public Vector3 roationValue;
        public GameObject carryObject;
        public GameObject finalPlace;
        public GameObject GlassCap;
        public GameObject finalPlaceGlass;
        public Transform beakerPos;
        public bool isCarried;
        public UnityEvent whileHold;
        public UnityEvent afterHold;

        private void OnMouseUp()
        {
            if (isHold)
            {
                EndHolder();
            }
        }

        public void OpenTongs()
        {
            RightPart.transform.DORotate(roationValue, 0.5f);
            LeftPart.transform.DORotate(new Vector3(0, 0, 0) - roationValue, 0.5f);
        }

        public void CloseTongs()
        {
            RightPart.transform.DORotate(new Vector3(0, -180, 0), 0f);
            LeftPart.transform.DORotate(new Vector3(0, 180, 0), 0f);
        }

        private void OnTriggerEnter(Collider other)
        {
            // isHold stops a second pick-up. The carry object's collider is turned off so it
            // cannot trigger again, and the final place's collider is turned on to take the drop.
            if (other.gameObject == carryObject && !isHold)
            {
                isHold = true;
                Holder(other);
                finalPlace.GetComponent<Collider>().enabled = true;
                carryObject.GetComponent<Collider>().enabled = false;
            }
            else if (other.gameObject == finalPlace)
            {
                // Entering finalPlace ends the hold even when nothing is held.
                EndHolder();
            }
        }

        void Holder(Collider other)
        {
            OpenTongs();
            other.transform.SetParent(transform);
            // The object snaps to beakerPos and, as a child, follows the tongs while they move.
            other.transform.position = beakerPos.position;
            whileHold.Invoke();
        }

        void EndHolder()
        {
            isHold = false;
            // The move is a world-space tween, so unparenting right after it starts does not
            // change the target.
            carryObject.transform.DOMove(finalPlace.transform.position, 1);
            carryObject.transform.SetParent(null);
            afterHold.Invoke();
            carryObject.GetComponent<DragGameObject>().blockDrag = false;
            carryObject.GetComponent<RepostionObject>().enabled = true;

            GlassCap.transform.DOMove(finalPlaceGlass.transform.position, 1);
            GlassCap.transform.SetParent(null);
            // Closing has zero duration, so the jaws snap shut at once.
            CloseTongs();
            transform.GetComponent<RepostionObject>().enabled = true;
        }
    }
    #endregion
}
