/*
 * Tweens this object, normally a camera, to the position and rotation of a chosen focus target
 * over timeMove seconds.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace DensityCurrents_JO_252
{
    public class CameraFocusOnTank : MonoBehaviour
    {
        public float timeMove = 1;
        public GameObject[] focusOn;
        public int currentIndex;
        /// <summary>
        /// The parameter hides the field of the same name. Callers pass the index they want, and it
        /// must be inside focusOn.
        /// </summary>
        public void FocusOn(int currentIndex)
        {
            transform.DOMove(focusOn[currentIndex].transform.position, timeMove);
            transform.DORotateQuaternion(focusOn[currentIndex].transform.rotation, timeMove);
            
        }
        /// <summary>
        /// Inspector shortcut that focuses on the target chosen by the currentIndex field.
        /// </summary>
        [ContextMenu("Set Focus")]
        public void Set()
        {
            FocusOn(currentIndex);
        }
    }
}
