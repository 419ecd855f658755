/*
 * Moves the experiment from step to step, using ListInstructionsManager.currentIndex as the index
 * into steps. Each step, and each of its sub-steps, lists objects to activate, deactivate, make
 * interactive or make non-interactive, plus events to raise. The SetStepCompleted overloads lead
 * to StepCompleted, which blocks step switching. After the step's timeWait, or at end of frame,
 * PlayAfter marks the step done, advances the index, plays the next instruction and applies its
 * lists. StepCompletedAndCheckForSubSteps advances one sub-step per call and completes the step
 * after the last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Template;
using TMPro;

namespace LiquidDensity
{
    public class StepsOrderManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so callers from Start onward reach this manager; a second instance would
        /// replace the first.
        /// </summary>
        public static StepsOrderManager instance;
        public StepOrderElement[] steps;
        public OrderObject[] orderObjects;
        /// <summary>
        /// Sized to five in Awake. FillManager writes it by OrderObject.stepIndexs and
        /// IsBuretteFilled reads it by currentObjectStep, so both indices must be 0 to 4.
        /// </summary>
        [HideInInspector]
        public bool[] buretteFilled;
        /// <summary>
        /// Starts at 1 and is raised only by StepObjectCompleted.
        /// </summary>
        [HideInInspector]
        public int currentObjectStep = 1;
        public int currentSubIndex;
        private VoidCallback method;
        public Dictionary<int, MaterialType> MaterialTypeDictionary = new Dictionary<int, MaterialType>();

        public GameObject[] hintPos;
        public bool useHint;

        /// <summary>
        /// Starts at -1, so the first NextHintPos call yields index 0.
        /// </summary>
        private int hintPosIndex = -1;

        private void Awake()
        {
            instance = this;
            currentObjectStep = 1;
            hintPosIndex = -1;
            buretteFilled = new bool[5];
        }

        private CorotinePause corotine;
        private void Start()
        {
            // Subscribed here and removed in OnDestroy, so the static event holds no handler of a
            // destroyed manager.
            EventsManager.nextStep += StepCompletedData;

            // The pause's first delay comes from the step at maxIndex, which must be a valid index
            // into steps. StepCompleted overwrites the delay before each later start.
            corotine = new CorotinePause(steps[ListInstructionsManager.instance.maxIndex].timeWait, () => StartCoroutine(PlayAfter()));
            corotine.StartEvents();

            // Dictionary.Add throws if two OrderObjects share a stepIndexs value.
            for (int i = 0; i < orderObjects.Length; i++)
                MaterialTypeDictionary.Add(orderObjects[i].stepIndexs, orderObjects[i].mType);

        }

        // Update is called once per frame
        void Update()
        {

        }



        private void OnDestroy()
        {
            EventsManager.nextStep -= StepCompletedData;

            corotine.OnDestroyEvents();
        }


        public StepType CurrentStepType() => steps[ListInstructionsManager.instance.currentIndex].stepType;
        public bool IsCurrentObjectStep(int index) => index == currentObjectStep;
        public bool IsCurrentStep(int index) => index == ListInstructionsManager.instance.currentIndex;
        /// <summary>
        /// Indices at or past the end give StepType.None; negative ones are not guarded.
        /// </summary>
        public StepType GetStepType(int index)
        {
            if (index < steps.Length)
            {
                return steps[index].stepType;
            }
            return StepType.None;
        }

        public UnityEvent OnStepCompleted;
        /// <summary>
        /// Handler for EventsManager.nextStep. It marks the previous step done (there is none
        /// before step 0) and reapplies the current step's object lists. It then raises the step's
        /// own event, the shared OnStepCompleted and, in the without-instructions mode, the step's
        /// extra event.
        /// </summary>
        void StepCompletedData()
        {
            if (ListInstructionsManager.instance.currentIndex != 0)
            {
                steps[ListInstructionsManager.instance.currentIndex - 1].stepCompleted = true;
            }
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
            steps[ListInstructionsManager.instance.currentIndex].OnStepCompleted.Invoke();
            OnStepCompleted.Invoke();
            if (ExpirmentDataManager.instance.ExpiremntType == ExpiremntType.WithoutInstruction)
            {
                steps[ListInstructionsManager.instance.currentIndex].OnActiveStepWithoutInstructions.Invoke();
            }
        }
        /// <summary>
        /// Blocks step switching until PlayAfter re-enables it. A timeWait above zero delays
        /// PlayAfter through the pause object; zero or less starts it directly.
        /// </summary>
        void StepCompleted()
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            corotine.time = steps[ListInstructionsManager.instance.currentIndex].timeWait;
            if (corotine.time > 0)
            {
                corotine.StartCorotinePause();
            }
            else
            {
                StartCoroutine(PlayAfter());
            }
        }
        public void RemoveCompleted()
        {
        }

        /// <summary>
        /// Finds the first unfinished sub-step, marks it and applies the object lists of sub-step
        /// currentSubIndex, then stops; the two agree while sub-steps are finished only here.
        /// Example with three sub-steps: calls one to three mark each and raise currentSubIndex to
        /// 3. The fourth call finds none unfinished, resets it to 0 and completes the step. A step
        /// with no sub-steps completes on the first call.
        /// </summary>
        public void StepCompletedAndCheckForSubSteps()
        {
            bool isCompleted = true;
            foreach (SubStepElement step in steps[ListInstructionsManager.instance.currentIndex].subSteps)
            {
                if (!step.stepCompleted)
                {
                    // An unfinished sub-step with the counter already at the end returns without
                    // completing anything.
                    if (currentSubIndex == steps[ListInstructionsManager.instance.currentIndex].subSteps.Length)
                    {
                        return;
                    }
                    if (currentSubIndex == 0)
                    {
                        NextHintPos();
                    }
                    isCompleted = false;
                    step.stepCompleted = true;
                    SubActiveObjects(currentSubIndex);
                    SubInActiveObjects(currentSubIndex);
                    SubInterActiveObjects(currentSubIndex);
                    SubInInterActiveObjects(currentSubIndex);
                    currentSubIndex += 1;
                    break;
                }
            }
            if (isCompleted)
            {
                currentSubIndex = 0;
                SetStepCompleted();
            }
        }

        public void NextHintPos()
        {
            if (!useHint)
            {
                return;
            }
            if (SettingsManager.instance.ExpType == SettingsManager.ExpirmentType.WithoutInstructions)
            {
                return;
            }

            // Wraps by hintPos.Length, which must be above zero or the modulo throws.
            hintPosIndex += 1;
            int index = hintPosIndex % hintPos.Length;
        }

        public void StepObjectCompleted()
        {
            currentObjectStep += 1;
        }
        void ActiveObjects(bool value)
        {
            foreach (GameObject activeObject in steps[ListInstructionsManager.instance.currentIndex].activeObjects)
            {
                activeObject.SetActive(value);
            }
        }

        void InActiveObjects()
        {
            foreach (GameObject inActiveObject in steps[ListInstructionsManager.instance.currentIndex].InActiveObjects)
            {
                inActiveObject.SetActive(false);
            }
        }

        /// <summary>
        /// Calls ListExperimentObjects.ActiveObjects(false) first. Once the instruction list is
        /// Completed, the step's own colliders and input fields are left as they are.
        /// </summary>
        void InterActiveObjects()
        {
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
            foreach (GameObject interActiveObject in steps[ListInstructionsManager.instance.currentIndex].interActiveObjects)
            {
                if (interActiveObject.GetComponent<Collider>() != null)
                {
                    interActiveObject.GetComponent<Collider>().enabled = true;
                }
                if (interActiveObject.GetComponent<TMP_InputField>() != null)
                {
                    interActiveObject.GetComponent<TMP_InputField>().interactable = true;
                }
            }
        }

        void InInterActiveObjects()
        {
            ListExperimentObjects.instance.ActiveObjects(false);
            foreach (GameObject inInterActiveObject in steps[ListInstructionsManager.instance.currentIndex].inInterActiveObjects)
            {
                if (inInterActiveObject.GetComponent<Collider>() != null)
                {
                    inInterActiveObject.GetComponent<Collider>().enabled = false;
                }
                if (inInterActiveObject.GetComponent<TMP_InputField>() != null)
                {
                    inInterActiveObject.GetComponent<TMP_InputField>().interactable = false;
                }
            }
        }
        void SubActiveObjects(int subIndex)
        {
            foreach (GameObject activeObject in steps[ListInstructionsManager.instance.currentIndex].subSteps[subIndex].activeObjects)
            {
                activeObject.SetActive(true);
            }
        }

        void SubInActiveObjects(int subIndex)
        {
            foreach (GameObject inActiveObject in steps[ListInstructionsManager.instance.currentIndex].subSteps[subIndex].InActiveObjects)
            {
                inActiveObject.SetActive(false);
            }
        }
        void SubInterActiveObjects(int subIndex)
        {
            ListExperimentObjects.instance.ActiveObjects(false);
            if (ListInstructionsManager.instance.Completed)
            {
                return;
            }
            foreach (GameObject interActiveObject in steps[ListInstructionsManager.instance.currentIndex].subSteps[subIndex].interActiveObjects)
            {
                if (interActiveObject.GetComponent<Collider>() != null)
                {
                    interActiveObject.GetComponent<Collider>().enabled = true;
                }
                if (interActiveObject.GetComponent<TMP_InputField>() != null)
                {
                    interActiveObject.GetComponent<TMP_InputField>().interactable = true;
                }
            }
        }

        void SubInInterActiveObjects(int subIndex)
        {
            foreach (GameObject inInterActiveObject in steps[ListInstructionsManager.instance.currentIndex].subSteps[subIndex].inInterActiveObjects)
            {
                if (inInterActiveObject.GetComponent<Collider>() != null)
                {
                    inInterActiveObject.GetComponent<Collider>().enabled = false;
                }
                if (inInterActiveObject.GetComponent<TMP_InputField>() != null)
                {
                    inInterActiveObject.GetComponent<TMP_InputField>().interactable = false;
                }
            }
        }


        /// <summary>
        /// Reads the flag for currentObjectStep, so it follows StepObjectCompleted rather than the
        /// instruction index.
        /// </summary>
        public bool IsBuretteFilled()
        {
            return buretteFilled[currentObjectStep];
        }

        /// <summary>
        /// Marks the current instruction completed in the current language's list before starting
        /// the transition; PlayAfter marks it again.
        /// </summary>
        public void SetStepCompleted()
        {
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            StepCompleted();
        }
        /// <summary>
        /// Acts only when stepIndex is the current index; calls for other steps are ignored.
        /// </summary>
        public void SetStepCompleted(int stepIndex)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                StepCompleted();
            }
        }
        /// <summary>
        /// Besides completing the step, runs method activeAfter seconds later. The field holds one
        /// callback, so a later call replaces one still waiting.
        /// </summary>
        public void SetStepCompleted(int stepIndex, int activeAfter, VoidCallback method)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                this.method = method;
                StepCompleted();
                StartCoroutine(ApplyAfter(activeAfter));
            }
        }

        IEnumerator ApplyAfter(float time)
        {
            yield return new WaitForSeconds(time);
            method();
        }


        /// <summary>
        /// Waiting for the end of the frame lets the current frame finish before the index moves.
        /// After the increment, ActiveObjects and the other lists apply to the new step, which must
        /// exist in steps.
        /// </summary>
        IEnumerator PlayAfter()
        {
            yield return new WaitForEndOfFrame();
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[ListInstructionsManager.instance.currentIndex].completed = true;
            ListInstructionsManager.instance.currentIndex += 1;
            ListInstructionsManager.instance.PalyInstruction(ListInstructionsManager.instance.currentIndex);
            ActiveObjects(true);
            InActiveObjects();
            InterActiveObjects();
        }

        public delegate void VoidCallback();
    }
}
