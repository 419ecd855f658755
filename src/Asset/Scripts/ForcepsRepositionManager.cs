/*
 * Forceps carry seeds one at a time in the order given by seeds. Touching the collider named
 * seeds[index] while empty hides that seed and shows one on the forceps. Touching the collider
 * named paper while carrying places seed index on the paper, advances the counter and reports
 * completion after the last seed.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Vascular_Plants_Classification
{
    public class ForcepsRepositionManager : MonoBehaviour
    {
        public string[] seeds;
        public string paper;
        public GameObject seedOnForceps;
        public GameObject[] seedObject;
        public GameObject[] seedObjectOnPaper;
        int index = 0;
        bool isFill = false;
        RepostionObject reposObject;
        public GameObject focusOff;
        public TextMeshProUGUI seedCounter;
        public GameObject SeedsCanvas;
        public UnityEvent onComplete;
        FillingSolotion tong;

        void Start()
        {
            tong = GetComponent<FillingSolotion>();
            reposObject = GetComponent<RepostionObject>();
            SeedsCanvas.SetActive(false);
        }


        private void OnTriggerEnter(Collider other)
        {
            // Once index reaches seeds.Length every trigger is ignored. seedObject and
            // seedObjectOnPaper are indexed the same way, so they need at least as many entries as
            // seeds.
            if (index < seeds.Length)
            {
                if (other.name.Equals(seeds[index]) && !isFill)
                {
                    // The FillingSolotion on the forceps goes down by 1 on each pick and up by 5
                    // on each drop.
                    tong.Decrease(1);
                    seedObject[index].SetActive(false);
                    seedOnForceps.SetActive(true);
                    focusOff.SetActive(false);
                    isFill = true;
                    SeedsCanvas.SetActive(true);
                }
                if (other.name.Equals(paper) && isFill)
                {
                    seedObjectOnPaper[index].SetActive(true);
                    reposObject.activeRepostion = true;
                    seedOnForceps.SetActive(false);
                    isFill = false;
                    index++;
                    seedCounter.text = index.ToString();
                    tong.Increase(5);

                    // The condition reduces to index == 1, so the robot message is shown only
                    // after the first seed is placed.
                    if (index == 1 && index < 2)
                        RobotMessageArabic();
                }
                // Checked right after the increment, so the completion fires in the same trigger
                // as the last drop; later triggers fail the outer guard. With an empty seeds array
                // it never fires.
                if (index == seeds.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();

                    onComplete.Invoke();
                }
            }
        }
        public void RobotMessageArabic()
        {
            MessageRobot.instance.ShowTextMessageWith("anotherSeed", false, 0.1f);
        }
    }

}
