/*
 * Tweens the door's local rotation to the open or close Euler angles over duration seconds. The
 * matching UnityEvent fires as soon as the tween starts, not when it ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

namespace Template
{
    public class OpenCloseDoor : MonoBehaviour
    {
        public GameObject door;
        public float duration;
        public Vector3 openRotation;
        public Vector3 closeRotation;


        public UnityEvent openDoor;
        public UnityEvent closeDoor;
        public void OpenDoor()
        {
            door.transform.DOLocalRotate(openRotation, duration);
            openDoor.Invoke();
        }
         public void CloseDoor()
        {
            door.transform.DOLocalRotate(closeRotation, duration);
            closeDoor.Invoke();
        }
    }
}
