/*
 * Moves a camera in two stages. The first call tweens it to focusOn[0], and every later call
 * tweens it to focusOn[1], taking both position and rotation over timeMove seconds.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace DensityCurrents_JO_252
{
    public class ZoomIn : MonoBehaviour
    {
        public float timeMove = 1;
        public GameObject[] focusOn;
        public GameObject cam;
        public int currentIndex;
        /// <summary>
        /// Turns true after the first call and is never reset, so focusOn[0] is reached only once.
        /// </summary>
        bool firstTime;
        public void FocusOn()
        {
            if (!firstTime)
            {
                cam.transform.DOMove(focusOn[0].transform.position, timeMove);
                cam.transform.DORotateQuaternion(focusOn[0].transform.rotation, timeMove);
                firstTime = true;
            }
            else
            {
                cam.transform.DOMove(focusOn[1].transform.position, timeMove);
                cam.transform.DORotateQuaternion(focusOn[1].transform.rotation, timeMove);
               
            }
        }
        [ContextMenu("Set Focus")]
        public void Set()
        {
            FocusOn();
        }
    }
}
