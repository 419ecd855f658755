/*
 * Drives a mixing tool through two instructions. At instruction 10, EnabledCounter shows a counter
 * and IncrementCounter adds one to it per call. At instruction 11, touching the object named
 * objectName locks this object's drag, repositioning and rotation. It then plays the
 * SpatulaMixAnmation and, four seconds later, empties the salt. When the animation calls back
 * EndMix, the controls are restored, the salt is hidden and step 11 is completed.
 */
using Template;
using System.Collections;
using TMPro;
using UnityEngine;

namespace Electrical_conductivity_of_ionic
{
    public class SpoonEvent : MonoBehaviour
    {
        public string objectName;

        public FillingSolotion salt;

        private DragGameObject dragGame;

        private RepostionObject repostion;

        private RotateWhenDrag whenDrag;

        private SpatulaMixAnmation spatulaMix;

        public GameObject counter;

        public TextMeshPro counterText;

        /// <summary>
        /// Value shown in counterText; starts at 0 and only grows, by one per IncrementCounter call
        /// during instruction 10.
        /// </summary>
        private int index = 0;
        // Start is called before the first frame update
        void Start()
        {
            dragGame = GetComponent<DragGameObject>();

            repostion = GetComponent<RepostionObject>();

            whenDrag = GetComponent<RotateWhenDrag>();

            spatulaMix = GetComponent<SpatulaMixAnmation>();
        }



        private void OnTriggerEnter(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 11 && other.gameObject.name == objectName)
            {
                dragGame.blockDrag = true;

                // Turning off its own collider keeps repeated contacts from restarting the mix
                // while it plays.
                GetComponent<Collider>().enabled = false;

                repostion.activeRepostion = false;

                whenDrag.enabled = false;

                // EndMix is handed over as the completion callback, so the step finishes when the
                // animation ends rather than here.
                spatulaMix.PlayMixAnimation(EndMix);

                StartCoroutine(WaitToScale());

            }
        }

        IEnumerator WaitToScale()
        {
            // Runs alongside the mix animation, so the salt level is set to 0 four seconds after
            // contact, independent of when EndMix fires.
            yield return new WaitForSeconds(4);

            salt.Decrease(0.0f);
        }

        void EndMix()
        {
            dragGame.blockDrag = false;

            repostion.activeRepostion = true;

            whenDrag.enabled = true;

            salt.gameObject.SetActive(false);

            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }


            StepsOrderTemplate.instance.SetStepCompleted(11);
        }

        public void EnabledCounter()
        {
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                counter.SetActive(true);
            }
        }

        public void IncrementCounter()
        {
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                index++;
                counterText.text = index.ToString();

            }
        }
    }
}
