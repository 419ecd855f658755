/*
 * Runs one parachute's drop. Fall marks it falling, disables the other parachutes' colliders,
 * picks a fall time, starts the shared Timer, triggers the opening animation and blocks step
 * switching. Touching the named object starts GoLanded, which shows the time, locks the parachute
 * and triggers the close animation. Two seconds later it reports to EventAfterDrag and re-allows
 * switching. Pause and resume events freeze and release physics only while it is falling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using TMPro;
using DG.Tweening;

namespace TheEffectOfAirResistance59
{

    public class Parachute : MonoBehaviour
    {
        [SerializeField] private float timerSpeed = 1f;
        [SerializeField] private string otherName;
        [SerializeField] GameObject timer;
        [SerializeField] float speedForOutput;
        [SerializeField] TextMeshProUGUI outputAr;
        [SerializeField] TextMeshProUGUI outputEn;

        [SerializeField] EventAfterDrag eventAfterDrag;

        /// <summary>
        /// Fall time chosen in Fall and shown on landing.
        /// </summary>
        public float value;

        /// <summary>
        /// Reciprocal of value, set on landing.
        /// </summary>
        public float va;

        public bool isFalling;
        public bool isLanded;


        /// <summary>
        /// Offsets added to 1, so the time varies by plus or minus one percent.
        /// </summary>
        float[] numF = { 0.01f, -0.01f };

        BoxCollider boxCollider;

        float axisZ;

        private void Awake()
        {
            boxCollider = GetComponent<BoxCollider>();
            // Starting local z, restored by ReturnAxisZ.
            axisZ = transform.localPosition.z;

        }

        public void Start()
        {
            EventsManager.psuseExp += OnPauseExp;
            EventsManager.resumExp += OnResumeExp;
        }

        public void OnDestroy()
        {
            EventsManager.psuseExp -= OnPauseExp;
            EventsManager.resumExp -= OnResumeExp;
        }

        private void OnPauseExp()
        {
            HandlePause(true);
        }

        private void OnResumeExp()
        {
            HandlePause(false);
        }

        void OnCollisionEnter(Collision other)
        {
            // Only the first such contact counts, because GoLanded sets isLanded before its first
            // wait.
            if (other.gameObject.name.Equals(otherName) && isFalling && !isLanded)
            {
                Landed();
            }
        }

        public void Fall()
        {
            isFalling = true;

            eventAfterDrag.DisableBoxColliderForAll(boxCollider);
            // Random.Range(0, 2) gives 0 or 1. For example, speedForOutput 0.5 gives 1.01/0.5 =
            // 2.02 or 0.99/0.5 = 1.98, rounded to two decimals.
            value = Mathf.Round(((float)1 + numF[Random.Range(0, 2)]) / speedForOutput * 100f) / 100f;
            Timer.instance.isDone = false;
            timer.SetActive(true);
            Timer.instance.time = value;
            Timer.instance.quickTime = timerSpeed;
            Timer.instance.timerIsRunning = true;
            GetComponent<Animator>().SetTrigger("start");

            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder1();
            }

            StopCoroutine(GoLanded());

        }

        private void HandlePause(bool isPause)
        {
            if (isFalling && !isLanded)
            {
                // Kinematic while paused, so gravity and forces stop acting until resume.
                GetComponent<Rigidbody>().isKinematic = isPause;
            }
        }

        public void Landed()
        {

            StartCoroutine(GoLanded());
        }

        IEnumerator GoLanded()
        {
            isLanded = true;
            va = 1 / value;
            outputAr.text = value.ToString("f2");
            outputEn.text = value.ToString("f2");
            GetComponent<DragGameObject>().blockDrag = true;
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<Animator>().SetTrigger("close");
            // Reporting, hiding the timer and re-enabling switching all wait two seconds after the
            // close trigger.
            yield return new WaitForSeconds(2f);
            eventAfterDrag.GoNextFirst();

            timer.SetActive(false);

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }


        }

        public void ReturnAxisZ()
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, axisZ);
        }


    }


}
