/*
 * Cuts a knot when OnCutKnot is called during the matching instruction. It swaps knots[0] for
 * knots[1], returns to the main camera, moves the tools back and completes the current step.
 */
using UnityEngine;

namespace Symbiosis
{
    public class Knot : MonoBehaviour
    {
        [SerializeField] string nameObject;
        [SerializeField] GameObject[] knots;
        public bool isCutterObject;
        StepData stepData;
        public int index;
        void Awake()
        {
            stepData = GetComponent<StepData>();
        }
        public void OnCutKnot()
        {
            // Calls made while ListInstructionsManager is on any other instruction index are
            // ignored.
            if (Template.ListInstructionsManager.instance.currentIndex == index)
            {
                knots[0].SetActive(false);
                knots[1].SetActive(true);
                EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.RepostionTools();
                }
                StepsOrderManager.instance.SetStepCompleted();
            }
        }


    }
}
