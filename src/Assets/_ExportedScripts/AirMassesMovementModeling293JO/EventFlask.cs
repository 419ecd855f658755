/*
 * Negates the local Y of the x1 and x2 transforms, then later restores it while removing drag
 * rotation from the flask. FlipPoint negates both values. If a RotateWhenDrag is present, DoFlip
 * starts a coroutine that waits until the DragGameObject stops dragging, waits 0.2 s more, negates
 * both values again (undoing one FlipPoint) and destroys the RotateWhenDrag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using DG.Tweening;

namespace AirMassesMovementModeling293JO
{
    public class EventFlask : MonoBehaviour
    {

        public Transform x1;
        public Transform x2;

        DragGameObject dragGameObject;
        RotateWhenDrag rotateWhenDrag;

        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }

        public void FlipPoint()
        {
            // For example, a local Y of 0.05 becomes -0.05, and the second negation in the
            // coroutine brings it back to 0.05.
            x1.localPosition = new Vector3(x1.localPosition.x, x1.localPosition.y * -1, x1.localPosition.z);
            x2.localPosition = new Vector3(x2.localPosition.x, x2.localPosition.y * -1, x2.localPosition.z);
        }

        public void DoFlip()
        {
            if (rotateWhenDrag)
            {
                StartCoroutine(RemoveRotateWhenDrag());
            }
        }

        IEnumerator RemoveRotateWhenDrag()
        {
            yield return new WaitWhile(() => dragGameObject.isDraging);
            yield return new WaitForSeconds(0.2f);
            x1.localPosition = new Vector3(x1.localPosition.x, x1.localPosition.y * -1, x1.localPosition.z);
            x2.localPosition = new Vector3(x2.localPosition.x, x2.localPosition.y * -1, x2.localPosition.z);
            Destroy(rotateWhenDrag);
        }
    }
}
