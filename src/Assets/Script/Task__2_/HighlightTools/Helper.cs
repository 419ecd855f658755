/*
 * Guides the user through groups of tools by repeatedly flickering the tools that are due. A
 * coroutine waits timeBetweenEachHint, then hints every tool in the current step whose toolIndex
 * matches currentToolIndex. It moves to the next step once the step's last tool is marked
 * completed. FinishedCurrentStepInHelper is called from outside to record progress, and HitTool
 * stops and restarts the coroutine around mouse presses.
 */
using System.Collections;
using UnityEngine;
using Template;
namespace HighlightTool
{
    [System.Serializable]
    public class Step
    {
        [Header("Tools Should be used in this step")]
        public StepTools[] stepTools;
    }

    /// <summary>
    /// isCompleted is set by FinishedCurrentStepInHelper; the last entry of a step decides when
    /// that step ends.
    /// </summary>
    [System.Serializable]
    public class StepTools
    {
        public HitTool hitTools;
        public int toolIndex;
        public bool isCompleted;
    }

    public class Helper : MonoBehaviour
    {
        public static Helper instance;

        [SerializeField]
        private Step[] step;

        [SerializeField]
        private float timeBetweenEachHint;

        private bool startHelper;

        private Coroutine highlightRoutine;

        public void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        private int curretStepIndex;

        private int currentToolIndex;

        /// <summary>
        /// Position, within the current step, of the last tool that matched currentToolIndex during
        /// the latest hint pass.
        /// </summary>
        private int  lastIndex;

        public void StartHighlight()
        {
            startHelper = true;

            // Each call starts a new coroutine, and only the latest one is kept for StopHighlight
            // to stop.
            highlightRoutine = StartCoroutine(HighlightHelper());
        }

        public void StopHighlight()
        {
            startHelper = false;

            if (highlightRoutine != null)
            {
                StopCoroutine(highlightRoutine);
                highlightRoutine = null;
            }
        }

     

        IEnumerator HighlightHelper()
        {
            while (startHelper)
            {
                // Ends the loop once every step has been passed.
                if (curretStepIndex >= step.Length)
                {
                    yield break;
                }
                    
                yield return new WaitForSeconds(timeBetweenEachHint);

                for (int i = 0; i < step[curretStepIndex].stepTools.Length; i++)
                {
                    if (step[curretStepIndex].stepTools[i].toolIndex == currentToolIndex)
                    {
                        step[curretStepIndex].stepTools[i].hitTools.Hint(false);
                        lastIndex = i;
                    }
                }

                // Example with tools whose toolIndex values are 0, 0 and 1. Pass one hints tools 0
                // and 1 and sets lastIndex to 1; finishing marks both done and sets
                // currentToolIndex to 1. Pass two hints tool 2, and finishing marks it done. Pass
                // three matches nothing, sees the last tool done, and moves to the next step with
                // currentToolIndex back at 0.
                if (step[curretStepIndex].stepTools[step[curretStepIndex].stepTools.Length - 1].isCompleted)
                {
                    currentToolIndex = 0;
                    curretStepIndex++;
                }
            }
        }

        public void ResetToolForCurrentStep()
        {
            for (int i = 0; i < step[curretStepIndex].stepTools.Length; i++)
            {
                step[curretStepIndex].stepTools[i].hitTools.stepCompeleted = false;
            }
        }

        /// <summary>
        /// Set Current Step is Done Without Prologue
        /// </summary>
        public void FinishedCurrentStepInHelper()
        {

            // Marks every tool from the start of the step up to lastIndex, so tools hinted in
            // earlier passes are covered as well.
            for (int i = 0; i <= lastIndex; i++)
            {
                step[curretStepIndex].stepTools[i].isCompleted = true;
            }

            currentToolIndex++;
        }
    }
}
