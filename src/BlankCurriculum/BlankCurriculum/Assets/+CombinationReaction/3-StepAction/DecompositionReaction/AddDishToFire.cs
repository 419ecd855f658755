/*
 * Drives the heating of the dish in the decomposition step. Heating starts either from a trigger
 * entry at instruction 4 or from LightTheFire, and both require the dish to be fixed. It starts
 * the Timer and PlayEffects, which waits out a four-second delay before showing steam and tweening
 * the copper powder's color. Pause and resume events stop and restart that coroutine, with
 * timeBeforPause carrying the remaining delay between runs. The focus buttons switch the focus
 * camera and the two canvases, and InActive ends the heating and reports the step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Template;
using DG.Tweening;

namespace DecompositionReaction
{

    public class AddDishToFire : MonoBehaviour
    {

        [SerializeField]
        private FixObject fixObject;
        [SerializeField]
        private BunsenBurner bunsenBurner;
        [SerializeField]
        private GameObject steamEffect;
        [SerializeField]
        private Button foucsButton;
        [SerializeField]
        private Button foucsOutButton;
        [SerializeField]
        private Button speedTimer;
        [SerializeField]
        private GameObject plate;
        [SerializeField]
        private GameObject foucsCanves;
        [SerializeField]
        private GameObject foucsCanves1;
        [SerializeField]
        private GameObject copperPowder;
        [SerializeField]
        private Color copperPowderColor;
        public float timeToChange = 100;
        public float timeToChangeAfter = 40;
        public GameObject bunsenButton;
        public GameObject lighter;
        [SerializeField]
        private bool timerEnd = false;
        /// <summary>
        /// Holds the countdown inside PlayEffects. timeBeforPause copies it before each yield.
        /// </summary>
        private float invincibleTimeLeft;
        const float time = 4f;
        float timeBeforPause;
        /// <summary>
        /// Stays true while a delay is pending, including after a pause, so that resume knows to
        /// restart PlayEffects.
        /// </summary>
        bool cortineIsPlay = false;
        void Awake()
        {
            foucsButton.onClick.AddListener(FoucsButton);
            foucsOutButton.onClick.AddListener(FoucsOutButton);
            speedTimer.onClick.AddListener(TimerSpeedUp);
        }

        void Start()
        {
            Template.EventsManager.psuseExp += StopCortine;
            Template.EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
            // Replaces any FixObject assigned in the inspector with the one on this GameObject.
            fixObject = GetComponent<FixObject>();
        }

        void OnDestroy()
        {
            Template.EventsManager.psuseExp -= StopCortine;
            Template.EventsManager.resumExp -= PlayCortine;
        }

        void PlayCortine()
        {
            if (cortineIsPlay)
                StartCoroutine(PlayEffects());
        }

        void StopCortine()
        {
            // Stops only coroutines started on this component. cortineIsPlay stays true, so
            // PlayCortine can resume the delay.
            StopAllCoroutines();
        }

        private void OnTriggerEnter(Collider other)
        {

            // Acts only at instruction 4, with the dish fixed and the burner already lit.
            if (ListInstructionsManager.instance.currentIndex == 4)
            {
                Debug.Log("ggg");
                if (fixObject.isFixed && bunsenBurner.isFiring)
                {
                    UIReferncePanels.instance.timerPanel.SetActive(true);
                    Timer.instance.StartTimer();
                    StartCoroutine(PlayEffects());
                    bunsenButton.GetComponent<Collider>().enabled = false;
                    lighter.GetComponent<Collider>().enabled = false;
                    foucsCanves.SetActive(true);

                }
            }


        }

        public IEnumerator PlayEffects()
        {
            cortineIsPlay = true;
            // Example: if the run is paused with 1.5 s left, timeBeforPause holds about 1.5, so
            // the resumed run waits only that long instead of the full 4 s.
            if (timeBeforPause > 0f)
            {
                invincibleTimeLeft = timeBeforPause;

                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0f);
                    invincibleTimeLeft -= Time.deltaTime;
                }

                steamEffect.SetActive(true);

                // DOTween fades the material toward copperPowderColor over timeToChange seconds,
                // 100 by default.
                copperPowder.GetComponent<Renderer>().material.DOColor(copperPowderColor, timeToChange);

            }
            cortineIsPlay = false;

        }

        public void InActive()
        {
            UIReferncePanels.instance.timerPanel.SetActive(false);
            timerEnd = true;
            plate.GetComponent<RepostionObject>().enabled = true;
            FPSManager.instance.SetFocusCameraOff();
            bunsenBurner.fireFlame.SetActive(false);
            StepsOrderTemplate.instance.SetStepCompleted();
            bunsenBurner.StopSound(true);
            foucsCanves1.SetActive(false);

        }
        void FoucsButton()
        {
            // Focus is refused while the camera is rotating, when it is not on camera 0, while
            // zoomed, or while the quiz panel is shown.
            if (FPSManager.instance.cameraMove.isRotateCamera)
            {
                return;
            }

            if (FPSManager.instance.indexCamera != 0)
            {
                return;
            }

            if (ZoomControl.instance.active)
            {
                return;
            }

            if (UIReferncePanels.instance.quizFivePanel.activeInHierarchy)
            {
                return;
            }


            FPSManager.instance.SetFocusCameraOn();
           
            foucsCanves.SetActive(false);
            foucsCanves1.SetActive(true);

        }

        void FoucsOutButton()
        {
            FPSManager.instance.SetFocusCameraOff();
            foucsCanves1.SetActive(false);
            foucsCanves.SetActive(true);
            // Once InActive has run, leaving focus reports completion again.
            if (timerEnd)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

      

        public void TimerSpeedUp()
        {
            Timer.instance.quickTime = 10;
            // Sets quickTime to 10 and starts a new color tween from the current color over
            // timeToChangeAfter seconds, 40 by default.
            copperPowder.GetComponent<Renderer>().material.DOColor(copperPowderColor, timeToChangeAfter);
        }


    }

}
