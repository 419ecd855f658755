/*
 * Shows steam and re-highlights the beaker a fixed delay after WaitToPlaySteam is called. The
 * delay object is built and started in Awake and torn down in OnDestroy.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace ThecharacterizationOfCarbohydrates
{
    public class EventStepFiring : MonoBehaviour
    {
        public GameObject steam;
        public HighlightObject beaker;
        public float timeToActiveSteam;

        CorotinePause corotinePause;
        private void Awake()
        {
            // timeToActiveSteam is read only here, so later Inspector changes do not alter the
            // delay.
            corotinePause = new CorotinePause(timeToActiveSteam, PlaySteam);
            corotinePause.StartEvents();
        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
        public void WaitToPlaySteam()
        {
            corotinePause.StartCorotinePause();
        }
      void  PlaySteam()
        {
            steam.SetActive(true);
            // Both indices are set to 0 before SetObjectActive runs.
            beaker.IndexI = 0;
            beaker.IndexJ = 0;
            beaker.SetObjectActive();
        }
    }
}
