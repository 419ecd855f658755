/*
 * Runs a spatula mixing step with a pausable three-second timer. When the named object enters the
 * trigger, the spoon is locked, its mix animation plays, and the countdown starts. When the
 * countdown ends, objects are swapped, one is rotated and a colour change is made. When the
 * animation ends, the spoon is released and the timer buttons are shown; a button press then swaps
 * the objects again. The static pause and resume events stop and restart the countdown, and the
 * remaining time is kept between them.
 */
using UnityEngine;
using DG.Tweening;
using Template;
using UnityEngine.UI;
using System.Collections;
namespace PurificationOfWater_JO_254
{
    public class SpatulaWorks : MonoBehaviour
    {
        public string objName;
        public GameObject[] objects;
        public GameObject spoon;
        public Color color;
        public ChangeColorObject colorObject;
        public Button timerButton, timerButtonEN;
        public bool isFill;
        /// <summary>
        /// Time left in the running countdown, reduced by Time.deltaTime each frame.
        /// </summary>
        private float invincibleTimeLeft = 0;
        private const float time = 3;
        /// <summary>
        /// Time still to run when the countdown next starts. Start sets it to 3, and the loop
        /// writes the remaining time back into it each frame.
        /// </summary>
        private float timeBeforPause = 0;
        void Start()
        {
            // The subscriptions are to static events, so OnDestroy removes them to stop calls
            // reaching a destroyed component.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = 3;
            timerButton.onClick.AddListener(ButtonEvent);
            timerButtonEN.onClick.AddListener(ButtonEvent);
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }
        private void OnTriggerEnter(Collider other)
        {
            if (EventsManager.instance)
            {
                // Runs for any object entering the trigger, before the name check.
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            if (other.gameObject.name == objName)
            {
                if (InteractionTools.instance)
                {
                    InteractionTools.instance.ActiveAll();
                }
                spoon.GetComponent<DragGameObject>().blockDrag = true;
                spoon.GetComponent<RepostionObject>().enabled = false;
                spoon.GetComponent<RotateWhenDrag>().enabled = false;
                spoon.GetComponent<Collider>().enabled = false;
                // AnimationEnd is passed as the callback, so the spoon is released only after the
                // mix animation.
                spoon.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(AnimationEnd);
                StartCoroutine(Wait());
            }
        }
        /// <summary>
        /// True while Wait runs. StopAllCoroutines does not clear it, so after a pause it still
        /// shows that the countdown was cut short.
        /// </summary>
        bool cortineIsPlay;
        private void PlayCortine()
        {
            // Only a countdown that was running when paused is restarted, so resuming cannot start
            // a new one.
            if (cortineIsPlay)
            {
                StartCoroutine(Wait());
            }
        }
        private void StopCortine()
        {
            StopAllCoroutines();
        }
        IEnumerator Wait()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    // Saving the remaining time each frame lets a restart after a pause carry on
                    // from it. For example, pausing with about 1.2 seconds left makes the resumed
                    // Wait count down from about 1.2.
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }             
                // Needs at least three entries here; ButtonEvent also uses indexes 3 and 4.
                objects[0].SetActive(false);
                objects[2].SetActive(false);
                objects[1].SetActive(true);
                objects[1].transform.DORotate(new Vector3(0, 180, 180), 8f);
                colorObject.ChangeColor();
            }
            cortineIsPlay = false;
        }
        private void AnimationEnd()
        {
            spoon.GetComponent<DragGameObject>().blockDrag = false;
            spoon.GetComponent<RepostionObject>().enabled = true;
            spoon.GetComponent<RotateWhenDrag>().enabled = true;
            // Drag, reposition and rotation come back, but the collider stays off.
            spoon.GetComponent<Collider>().enabled = false;
            timerButton.gameObject.SetActive(true);
            timerButtonEN.gameObject.SetActive(true);
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
        }
        private void ButtonEvent()
        {
            timerButton.gameObject.SetActive(false);
            timerButtonEN.gameObject.SetActive(false);
            // A duration of 0 applies the colour at once.
            objects[3].GetComponent<Renderer>().material.DOColor(color, 0);
            objects[0].SetActive(true);
            objects[1].SetActive(false);
            objects[4].SetActive(true);
        }
    }
}
