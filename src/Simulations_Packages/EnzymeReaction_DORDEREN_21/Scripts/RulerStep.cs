/*
 * Shows a measurement card when the ruler is fixed at a matching point, then releases the ruler
 * after four seconds of unpaused time. Check subscribes FixRuler to every fix entry of fixObjectV
 * whose otherName equals name. FixRuler writes the value in centimetres, stops rotation and starts
 * the EndFix countdown. Pause and resume events stop and restart that coroutine, and
 * timeBeforPause carries the remaining time across the gap.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace EnzymeReaction_DORDEREN_21
{
    public class RulerStep : MonoBehaviour
    {
        public string name;
        public GameObject card;
        public float value;
        public TextMeshProUGUI text;
        public GameObject ruler;
        public Template.FixObjectV1 fixObjectV;
        private float invincibleTimeLeft;
        /// <summary>
        /// Length of the countdown in seconds before the ruler is released.
        /// </summary>
        const float time = 4;
        /// <summary>
        /// The remaining countdown is saved every frame, so a resumed coroutine continues from
        /// where the pause stopped it.
        /// </summary>
        private float timeBeforPause;
        /// <summary>
        /// True while EndFix is running. PlayCortine restarts the countdown only if it was stopped
        /// partway through.
        /// </summary>
        private bool cortineIsPlay;

        private void Start()
        {
            // Both subscriptions are removed in OnDestroy, so the static events do not call into a
            // destroyed object.
            Template.EventsManager.psuseExp += StopCortine;
            Template.EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
            Check();
        }

        private void OnDestroy()
        {
            Template.EventsManager.psuseExp -= StopCortine;
            Template.EventsManager.resumExp -= PlayCortine;
        }

        public void Check()
        {
            for (int i = 0; i < fixObjectV.fixObjectData.Length; i++)
            {
                if (fixObjectV.fixObjectData[i].otherName == name)
                {
                    // Each matching entry gets its own listener. Calling Check again adds a second
                    // listener to each.
                    fixObjectV.fixObjectData[i].fixEvent.AddListener(FixRuler);
                }
            }

        }

        private void FixRuler()
        {
            card.SetActive(true);
            // For example, a value of 12.5 is shown as "12.5 cm".
            text.text = value.ToString() + " cm";
            ruler.GetComponent<Template.RotateWhenDrag>().enabled = false;
            // Every new fix restarts the countdown at the full four seconds.
            timeBeforPause = time;
            StartCoroutine(EndFix());
        }

        private void PlayCortine()
        {
            if (cortineIsPlay)
                StartCoroutine(EndFix());
        }
        private void StopCortine()
        {
            // StopAllCoroutines leaves cortineIsPlay true, which is what lets PlayCortine restart
            // the countdown on resume.
            StopAllCoroutines();
        }

        IEnumerator EndFix()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                // Each frame saves the remaining time to timeBeforPause, yields, then subtracts
                // that frame's delta. At 0.02 seconds per frame, four seconds takes about 200
                // frames.
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);
                    invincibleTimeLeft -= Time.deltaTime;
                }
                // On release, dragging and repositioning are turned back on and every fix entry is
                // cleared, so the ruler can be placed again.
                ruler.GetComponent<Template.DragGameObject>().blockDrag = false;
                ruler.GetComponent<Template.RepostionObject>().activeRepostion = true;
                for (int i = 0; i < fixObjectV.fixObjectData.Length; i++)
                {
                    fixObjectV.fixObjectData[i].isFixed = false;
                }
                ruler.GetComponent<Template.RotateWhenDrag>().enabled = true;
                card.SetActive(false);
            }
            cortineIsPlay = false;
        }

    }
}
