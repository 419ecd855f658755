/*
 * Drives the zinc reaction from trigger contacts. The object picks its role by comparing its own
 * name with the catch tool, pipette and flame source names. The catch tool picks up zinc when it
 * touches the beaker and drops it into the pipe when it touches the pipe. A filled pipette
 * touching the pipe is emptied, and the flame source touching the pipe acts too. Each of these
 * completes the current step in StepsOrderTemplate.
 */
using UnityEngine;
using Template;

namespace SingleReplacementReaction
{
    public class MySteps : MonoBehaviour
    {
        #region Elements
        [Space]
        [Header("Elements :")]
        public GameObject Zinc;
        public GameObject ZincInHand;
        public GameObject Fire;
        #endregion

        #region Tools
        [Header("Tootls :")]
        [Space]
        public GameObject CatchTool;
        public GameObject Pipette;
        public GameObject FlameSource;
        public GameObject TargetBeaker;
        public GameObject TargetPipe;
        public bool IsElementCatched;
        #endregion

        private void OnTriggerEnter(Collider other)
        {
            #region Steps
            #region Steps 0 & 1
            // Matching is by name only, so any object named like a tool takes that tool's role.
            if (gameObject.name == CatchTool.name)
            {
                if (other.name == TargetBeaker.name)
                {
                    IsElementCatched = true;
                    ZincInHand.SetActive(true);
                }

                // Requires an earlier touch on the beaker; IsElementCatched stays set after the
                // drop.
                if (other.name == TargetPipe.name && IsElementCatched )
                {
                    Zinc.SetActive(true);
                    ZincInHand.SetActive(false);

                    Template.StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
            #endregion

            #region Steps 3
            if (gameObject.name == Pipette.name)
            {
                if (other.name == TargetPipe.name && GetComponent<FillPipette>().isFill)
                {
                    // Clears isFill first, so a second touch without refilling completes no
                    // further step.
                    GetComponent<FillPipette>().isFill = false;

                    Template.StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
            #endregion

            #region Steps 4
            if (gameObject.name == FlameSource.name)
            {
                if (other.name == TargetPipe.name)
                {
                    Template.StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
            #endregion

            #endregion
        }
    }
}
