/*
 * Fills a set of balloon blend shapes in stages defined by rules while a 3D button is on and the
 * balloon is on top. Switching the button on starts every FillingSolotion growing toward the
 * current rule's maxFilling. Switching it off stops them, and if the main balloon went past that
 * limit, the weights are set back to it, the rule's event fires and the next rule becomes current.
 * Staying past the limit for longer than timeBeforePopped pops the balloon instead. This resets
 * the fill to the rule's minFilling, and a CorotinePause calls PoppedBalloon(false) to restore it.
 */
using UnityEngine;
using Template;
namespace ModelingTheExpansionOfTheUniverse377
{
    public class FillBalloon : MonoBehaviour
    {

        public int indexMainBallon;

        /// <summary>
        /// Setting the flag re-runs the fill logic, so placing the balloon while the button is
        /// already on starts filling at once.
        /// </summary>
        public bool isBalloonOnTop
        {
            set
            {
                balloonOnTop = value;
                FillBalloonHandle(false);
            }
        }

        public string messageRobotPopped;
        public Button3DV1 button;
        public GameObject poppedBalloon;
        public FillingSolotion[] ballonsFilling;
        public Rule[] rules;
        public float timeBeforePopped;
        public float resetTime;
        CorotinePause corotinePause;
        AudioSource audioSource;
        int currentRule;
        float currentBalloonFill;
        float time;
        bool balloonOnTop;


        private void Start()
        {
            audioSource = GetComponent<AudioSource>();

            button.SwitchEvent.AddListener(() => { FillBalloonHandle(true); });

            corotinePause = new CorotinePause(resetTime, () => { PoppedBalloon(false); });
            corotinePause.StartEvents();
        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        private void Update()
        {
            if (balloonOnTop && button.isOn && ballonsFilling[indexMainBallon].currentFill > rules[currentRule].maxFilling)
            {
                // time is not cleared here when the condition lapses; only the overfill branch of
                // FillBalloonHandle and a pop reset it.
                time += Time.deltaTime;
                if (time > timeBeforePopped)
                {
                    PoppedBalloon(true);
                }
            }
        }

        void FillBalloonHandle(bool isButton)
        {
            if (balloonOnTop == false) return;

            if (button.isOn)
            {

                // This stored value is what a pop later restores the blend shapes to.
                currentBalloonFill = rules[currentRule].minFilling;

                foreach (var item in ballonsFilling)
                {

                    item.indexBlendshape = rules[currentRule].index;
                    item.fillingSpeed = rules[currentRule].speedFilling;
                    item.currentFill = item.fillSolotion.GetBlendShapeWeight(item.indexBlendshape);

                    if (item.fillSolotion.enabled)
                        item.Increase(rules[currentRule].maxFilling);


                }
            }
            else
            {

                // A call from the isBalloonOnTop setter with the button off stops here, so only a
                // button switch stops filling.
                if (isButton == false) return;

                foreach (var item in ballonsFilling)
                {

                    item.shouldIncrease = false;
                }

                if (ballonsFilling[indexMainBallon].currentFill > rules[currentRule].maxFilling)
                {
                    time = 0;
                    foreach (var item in ballonsFilling)
                    {
                        item.fillSolotion.SetBlendShapeWeight(item.indexBlendshape, rules[currentRule].maxFilling);
                    }

                    rules[currentRule].maxFillingEvent.Invoke();

                    // With three rules, currentRule moves from 0 to 1 to 2 and then stays at 2.
                    currentRule = currentRule < rules.Length - 1 ? currentRule + 1 : currentRule;
                }

            }
        }




        public void PoppedBalloon(bool activePopped)
        {
            poppedBalloon.SetActive(activePopped);
            foreach (var item in ballonsFilling)
            {
                item.gameObject.SetActive(!activePopped);
                item.fillSolotion.SetBlendShapeWeight(item.indexBlendshape, currentBalloonFill);
                item.currentFill = currentBalloonFill;

            }

            if (activePopped)
            {
                time = 0;
                audioSource.Play();
                button.OnMouseDown();
                // The button's OnMouseDown is called and its collider disabled; only
                // PoppedBalloon(false), started by the pause below, re-enables it.
                button.GetComponent<BoxCollider>().enabled = false;
                MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageRobotPopped, false, 4, MessageSize.Samll, ExpiremntType.Instruction);
                corotinePause.StartCorotinePause();

                if (EventsManager.instance)
                    EventsManager.instance.DisableSwitchStepsOrder1();
            }
            else
            {
                button.GetComponent<BoxCollider>().enabled = true;

                if (EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder1();
            }
        }
    }

}
