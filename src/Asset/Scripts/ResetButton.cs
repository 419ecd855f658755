/*
 * A 3D reset button that, on each SwitchEvent, tweens itself 0.0007 units along x over 0.3 seconds
 * with DOTween. It then snaps back to the position read in Start and calls ResetMicro on every
 * listed BrokenSliceEvent, where only the one matching the current step acts. It also hides the
 * arrow and turns the micro camera off.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace Bacteria_310
{
    public class ResetButton : MonoBehaviour
    {
        #region Fields

        public Button3D resetButton;
        public BrokenSliceEvent[] sliceEvents;
        public GameObject arrow;
        Vector3 initPos;
        int index;

        #endregion

        #region UnityCallback 

        private void Start()
        {
            initPos = resetButton.transform.position;
        }
        private void Awake()
        {
            // OnMouseDown is also a Unity message, so a direct mouse press on a collider of this
            // GameObject runs the same sequence.
            resetButton.SwitchEvent.AddListener(() => { OnMouseDown(); });
        }
        #endregion

        #region Fields 

        private void OnMouseDown()
        {
            // index only counts presses for this log line.
            Debug.Log("Time in : " + index++);
            DOTween.Sequence()
                .Append(resetButton.transform.DOMoveX(resetButton.transform.position.x + 0.0007f, 0.3f))
                .OnComplete(() =>
                {
                    resetButton.transform.position = initPos;
                    // The arrow and camera calls sit inside the loop, so with an empty sliceEvents
                    // array they do not run.
                    for (int i = 0; i < sliceEvents.Length; i++)
                    {
                        sliceEvents[i].ResetMicro();
                        arrow.SetActive(false);
                        MicroCameraMove.instance.SetMicroCamInActive();
                    }
                });
        }


        #endregion
    }

}
