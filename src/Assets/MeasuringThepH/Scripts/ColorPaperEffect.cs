/*
 * Reacts to its FixObject fixing the paper. The paper's drag and rotation are locked and it tilts
 * to 25 degrees on x over 5 s, the beaker is highlighted again and the input fields are unlocked.
 * After a 2 s countdown, one material of the paper is tinted. The countdown survives a
 * psuseExp/resumExp cycle: psuseExp stops every coroutine, and resumExp restarts the countdown
 * only if it was still running, using the time it had left.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using Template;
using TMPro;

namespace MeasuringThepH
{
    public class ColorPaperEffect : MonoBehaviour
    {
        public Color color;
        public GameObject paper;
        public GameObject beaker;
        public int materialIndex;
        FixObject fixObject;
        public TMP_InputField[] inputField;
        public bool isAdded;
        float invincibleTimeLeft = 0;
        const float time = 2;
        float timeBeforPause = 0;
        bool cortineIsPlay;
        void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;
            fixObject = GetComponent<FixObject>();
            fixObject.objectFixedEvent.AddListener(ColoringPart);
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }
        public void ColoringPart()
        {
            // isAdded makes this run once; later fixes do nothing.
            if (!isAdded)
            {
                paper.GetComponent<ClampDragObjects>().enabled = false;
                paper.GetComponent<DragGameObject>().blockDrag = true;
                paper.GetComponent<RotateWhenDrag>().enabled = false;
                paper.transform.DORotate(new Vector3(25, 0, 0), 5);
                beaker.GetComponent<HighlightObject>().IndexI = 0;
                beaker.GetComponent<HighlightObject>().IndexJ = 0;
                beaker.GetComponent<HighlightObject>().SetObjectActive();
                foreach (TMP_InputField input in inputField)
                {
                    input.interactable = true;
                }
                StartCoroutine(ColoringAfter());
                isAdded = true;
            }
        }
        void PlayCortine()
        {
            if (cortineIsPlay)
                StartCoroutine(ColoringAfter());
        }
        void StopCortine()
        {
            StopAllCoroutines();
        }
        /// <summary>
        /// timeBeforPause keeps the remaining wait across stops. For example, if the 2 s wait is
        /// stopped after 0.5 s, the restart waits only about 1.5 s more before tinting.
        /// cortineIsPlay stays true when the coroutine is stopped mid-wait, which is what lets
        /// PlayCortine restart it.
        /// </summary>
        IEnumerator ColoringAfter()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0f)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;
                    yield return new WaitUntil(() => !(invincibleTimeLeft == 0));
                    invincibleTimeLeft -= Time.deltaTime;
                }
                paper.GetComponent<Renderer>().materials[materialIndex].DOColor(color, 2);
            }
            cortineIsPlay = false;
        }
    }
}
