/*
 * Ties a Timer to the cold-water visuals. When the timer starts, the zoom-in button is made
 * active. While it runs, Update pushes the elapsed fraction into a material float, and when it
 * ends a robot message is shown and the instruction is marked complete.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace Evaporation_condensation
{
    public class ColdWater : MonoBehaviour
    {
        #region Fields 

        [SerializeField] Timer timer;
        [SerializeField] ZoomButton zoomButton;
        public MeshRenderer meshRenderer;
        public GameObject door;

        #endregion

        #region UnityCallback 

        void Start()
        {
            timer.startTimer.AddListener(ActivateButtons);
            timer.endTime.AddListener(EndTimer);
        }

        void Update()
        {
            if (!timer.timerIsRunning)
                return;

            // Elapsed fraction of the countdown: with time 60 and timeRemaining 45, lerp = 15 / 60
            // = 0.25, rising to 1 at the end.
            float lerp = (timer.time - timer.timeRemaining) / timer.time;
            meshRenderer.material.SetFloat("_DetailNormalMapScale", lerp);
        }

        #endregion

        #region Callback 


        public void ActivateButtons()
        {
            zoomButton.active = true;
            zoomButton.zoomIn.gameObject.SetActive(true);
        }
        public void EndTimer()
        {
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
            ListInstructionsManager.instance.SetComplete();
        }

        public void CloseDoor()
        {
            // DOTween rotates the door to zero Euler angles over two seconds; nothing in this
            // class calls it.
            door.transform.DORotate(new Vector3(0, 0, 0), 2);
        }

        #endregion

    }

}
