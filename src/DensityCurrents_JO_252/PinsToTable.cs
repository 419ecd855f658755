/*
 * On the first click made while the camera is not in its main view, fires onStart and then onExit.
 * After that, clicks do nothing.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace DensityCurrents_JO_252
{
    public class PinsToTable : MonoBehaviour
    {
        public CameraMovement cameraMove;
        public UnityEvent onStart, onExit;
        bool isReposition;
        private void OnMouseDown()
        {
            if (!isReposition)
            {
                if (!cameraMove.IsMainView())
                {
                    onStart.Invoke();
                    // The flag is set before onExit, so later clicks are ignored whatever the
                    // listeners do.
                    isReposition = true;
                    onExit.Invoke();
                }
                
            }
        }
    }
}
