/*
 * Runs a lamp-driven timing step: the first click on the lamp lights it, shows and starts the
 * timer, and arms a delayed callback that starts draining the solution and plays the effects. The
 * lamp's own flag, timeStart, gates that callback. When InActive is called later, it sets timeEnd
 * and arms a second delayed callback, GoNext. GoNext releases and blocks the tube, stops the
 * effects, hides the liquid, resets the lamp and completes the step. Both CorotinePause objects
 * are set up with StartEvents in Start and torn down with OnDestroyEvents in OnDestroy.
 */
using UnityEngine;
using Template;

namespace ProveOxygenGas
{
    public class ChangesTimerEvent : MonoBehaviour
    {
        [SerializeField] private GameObject lampButton;
        [SerializeField] private GameObject lightSpot;
        [SerializeField] private Renderer lightGlass;
        [SerializeField] private Material initMaterial;//init material of lamp
        [SerializeField] private Material lightingMaterial;// lighting material
        [SerializeField] private GameObject tube;
        [SerializeField] private GameObject tubeLiquid;
        [SerializeField] private ParticleSystem effect;
        [SerializeField] private GameObject effect1;
        [SerializeField] private Color buttonColor;
        [SerializeField] private FillingSolotion solotion;

        private AudioSource audioSource;
        private CorotinePause corotinePause;
        private CorotinePause corotinePause1;

        private bool timeStart;//for time change
        private bool timeEnd;// for time
        private bool lightOne = false;
        void Start()
        {
            audioSource = this.GetComponent<AudioSource>();
            // Wraps ChangesThroughTime; it only fires once StartCorotinePause is called from the
            // click handler.
            corotinePause = new CorotinePause(3, ChangesThroughTime);
            // Wraps GoNext; it is armed from InActive, not at start-up.
            corotinePause1 = new CorotinePause(1, GoNext);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
        }

        private void OnMouseDown()
        {
            // lightOne makes the click act only once, and disabling the lamp's collider below also
            // stops further clicks.
            if (!lightOne)
            {
                audioSource.Play();
                lampButton.GetComponent<Renderer>().material.color = buttonColor;// change color off button
                lightSpot.SetActive(true);//activ light of lamp
                lightGlass.material = lightingMaterial;//change lighting material
                UIReferncePanels.instance.timerPanel.SetActive(true);
                Timer.instance.StartTimer();//start time
                lampButton.GetComponent<Collider>().enabled = false;
                timeStart = true;
                corotinePause.StartCorotinePause();
                lightOne = true;
            }
        }

        void ChangesThroughTime()
        {
            // timeStart is set only by the click, so this does nothing unless the lamp was
            // switched on first.
            if (timeStart)
            {
                    solotion.fillingSpeed = 0.1f;
                    solotion.Decrease(0);
                    effect.Play();
                    effect1.SetActive(true);
            }
        }

        public void QuickTime()
        {
            // Raises the drain speed from the 0.1 set in ChangesThroughTime to 2.
            solotion.fillingSpeed = 2;
        }

        public void InActive()
        {
            // Set before arming the pause so GoNext's timeEnd check passes when it fires.
            timeEnd = true;
            corotinePause1.StartCorotinePause();

        }

        void GoNext()
        {
            if (timeEnd)
            {
                // Only the first fix entry is released, so the tube can be moved away again.
                tube.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                tube.GetComponent<RepostionObject>().activeRepostion = true;
                tube.GetComponent<BlockDragObjects>().BlockDarg();
                effect.Stop();
                effect1.SetActive(false);
                tubeLiquid.SetActive(false);
                lampButton.GetComponent<Renderer>().material.color = Color.red;
                lightSpot.SetActive(false);
                lightGlass.material = initMaterial;
                StepsOrderManager.instance.SetStepCompleted();
            }
        }
    }

}
