/*
 * Simulates a lever stand. Every hook or weight change calls RotateAngle, which computes each
 * side's torque as weight times arm and tweens the stand toward the resulting angle. Once all
 * hooks are placed with enough weights, it checks whether the current status case is balanced and
 * fills six validators with the expected force, arm and product values. CheckForBlock locks weight
 * dragging when typing starts. CheckAnswers unlocks dragging when all six validators are done and
 * then advances counterStatus or raises statusDone.
 */
using DG.Tweening;
using System;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Validate;

namespace LawOfTheLever
{
    public class LeverManager : MonoBehaviour
    {
        /// <summary>
        /// Static reference assigned in Awake; only the last manager to wake is reachable through
        /// it.
        /// </summary>
        public static LeverManager instance;
        /// <summary>
        /// The counterStatus that the cached validators belong to; -1 means none is cached yet, so
        /// the first SetInputValidate always loads.
        /// </summary>
        public int currentCounterStatus = -1;
        public Transform stand;
        public UnityEvent hooksDone, statusDone;
        public FixObjectV1[] hook;
        public GameObject[] leftSideHooks, RightSideHooks;
        public ValidateRule[] force, forceArm, forceXForceArm,
            resistance, resistanceArm, resistanceXResistanceArm;
        public ToggleRule[] toggleStatus;
        public string messageRobotNext, messageRobotFinish;
        public double rotateAmount, weightAmount, maxAmount, gravity;
        public int minCountForStatus, maxCounterStatus;
        [Header("Inspector value")]
        public double rightAmount, leftAmount;
        public int countRightweight, countLeftweight;
        public double valueRotate, valueRotateRight, valueRotateLeft
            , valueWeightRight, valueWeightLeft;
        public int counterHook, counterStatus;
        public bool isBlock;
        ValidateInputField forceValidate,forceArmValidate, forceXForceArmValidate,
            resistanceValidate, resistanceArmValidate, resistanceXResistanceArmValidate;
        /// <summary>
        /// Tilt limit in both directions, computed once in Awake.
        /// </summary>
        double maxRotate;
        bool doneFirst;
        bool isNewState;
        private void Awake()
        {
            instance = this;
            // Example: weightAmount 0.05, maxAmount 4, rotateAmount 10 and gravity 10 give
            // 0.05*4*10*10 = 20, so the stand tilts at most 20 degrees either way. Later changes
            // to these fields do not update the limit.
            maxRotate = weightAmount * maxAmount * rotateAmount * gravity;
        }
        public void RotateAngle(bool isLeft, bool addHook, bool removeWeight = false, bool removeHook = false)
        {
            // A weight removal leaves counterHook unchanged. If addHook and removeHook are both
            // true, addHook wins.
            if (!removeWeight)
            {
                if (addHook)
                {
                    counterHook++;
                }
                else if (removeHook)
                {
                    counterHook--;
                }
            }

            if (isLeft)
            {
                // The side's weight counts the hook plus its stacked weights. With weightAmount
                // 0.05, 3 weights and gravity 10, that is (0.05+0.15)*10 = 2; the side's torque is
                // this weight times its arm.
                valueWeightLeft = (weightAmount + (weightAmount * countLeftweight)) * gravity;
                valueRotateLeft = valueWeightLeft * leftAmount;
            }
            else
            {
                valueWeightRight = (weightAmount + (weightAmount * countRightweight)) * gravity;
                valueRotateRight = valueWeightRight * rightAmount;
            }

            // With exactly one hook placed, the stand goes to full tilt: -maxRotate if the left
            // torque is larger, otherwise +maxRotate, which includes ties.
            if (counterHook == 1)
            {

                valueRotate = valueRotateLeft > valueRotateRight ? -maxRotate : maxRotate;
            }
            else
            {

                // Example: right torque 3, left torque 2 and rotateAmount 10 give 10 degrees,
                // which is then clamped to ±maxRotate.
                valueRotate = Mathf.Clamp((float)((valueRotateRight - valueRotateLeft) * rotateAmount), (float)-maxRotate, (float)maxRotate);
            }

            Vector3 rot = new Vector3(0, (float)valueRotate, 0);
            // Tweens the local Y rotation over one second; every call starts a new tween.
            stand.DOLocalRotate(rot, 1);

            // The affected side's hook colliders are enabled only when a hook is removed, so they
            // can take a hook again; any other change disables them.
            foreach (var item in isLeft ? leftSideHooks : RightSideHooks)
            {
                item.GetComponent<BoxCollider>().enabled = removeHook;
            }
            // Checking starts only once every hook is placed and the combined weight count reaches
            // minCountForStatus; otherwise the fields stay locked.
            if (counterHook == hook.Length && countLeftweight + countRightweight >= minCountForStatus)
            {
                // SetInputValidate has to run first so the correctNumber values go to the current
                // counterStatus's validators.
                SetInputValidate();
                // The right side is treated as force and the left side as resistance, and each
                // product is weight times arm.
                forceValidate.correctNumber = (float)valueWeightRight;
                forceArmValidate.correctNumber = (float)rightAmount;
                forceXForceArmValidate.correctNumber = (float)(valueWeightRight * rightAmount);
                resistanceValidate.correctNumber = (float)valueWeightLeft;
                resistanceArmValidate.correctNumber = (float)leftAmount;
                resistanceXResistanceArmValidate.correctNumber = (float)(valueWeightLeft * leftAmount);
                // Balance is judged by comparing the two torques' default string forms. Each
                // status also needs a specific arm relation: status 0 needs the right arm longer,
                // status 1 equal arms and status 2 the left arm longer. A match sets isNewState,
                // opens the fields, shows a robot message and ticks that status's toggle for the
                // current language.
                if (valueRotateLeft.ToString().Equals(valueRotateRight.ToString()) &&
                    rightAmount > leftAmount &&
                    counterStatus == 0)
                {
                    isNewState = true;
                    ActiveInputField(true);
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageRobotNext, false, 4, MessageSize.Mid, ExpiremntType.Instruction);
                    toggleStatus[counterStatus].toggles[SettingsManager.instance.LanguageIndex].isOn = true;
                }
                else if (valueRotateLeft.ToString().Equals(valueRotateRight.ToString()) &&
                    rightAmount == leftAmount && counterStatus == 1)
                {
                    isNewState = true;
                    ActiveInputField(true);
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageRobotNext, false, 4, MessageSize.Mid, ExpiremntType.Instruction);
                    toggleStatus[counterStatus].toggles[SettingsManager.instance.LanguageIndex].isOn = true;
                }
                else if (valueRotateLeft.ToString().Equals(valueRotateRight.ToString()) &&
                    rightAmount < leftAmount && counterStatus == 2)
                {
                    isNewState = true;
                    ActiveInputField(true);
                    // The last status shows messageRobotFinish instead of messageRobotNext.
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageRobotFinish, false, 4, MessageSize.Mid, ExpiremntType.Instruction);
                    toggleStatus[counterStatus].toggles[SettingsManager.instance.LanguageIndex].isOn = true;
                }
                else
                {
                    // An unbalanced state, or a balanced one with the wrong arm relation, locks
                    // the fields and clears the current toggle.
                    ActiveInputField(false);
                    toggleStatus[counterStatus].toggles[SettingsManager.instance.LanguageIndex].isOn = false;
                }
            }
            else
            {
                SetInputValidate();
                ActiveInputField(false);
            }
            // hooksDone fires only once, the first time every hook is placed.
            if (!doneFirst)
                if (counterHook == hook.Length)
                {
                    doneFirst = true;
                    hooksDone.Invoke();
                }
        }
        void SetInputValidate()
        {
            // The early return means the language index is read only when the status changes. It
            // also stops the same validators from getting listeners twice in a row.
            if (currentCounterStatus == counterStatus)
                return;
            currentCounterStatus = counterStatus;
            forceValidate = force[counterStatus].validate[SettingsManager.instance.LanguageIndex];
            forceArmValidate = forceArm[counterStatus].validate[SettingsManager.instance.LanguageIndex];
            forceXForceArmValidate = forceXForceArm[counterStatus].validate[SettingsManager.instance.LanguageIndex];
            resistanceValidate = resistance[counterStatus].validate[SettingsManager.instance.LanguageIndex];
            resistanceArmValidate = resistanceArm[counterStatus].validate[SettingsManager.instance.LanguageIndex];
            resistanceXResistanceArmValidate = resistanceXResistanceArm[counterStatus].validate[SettingsManager.instance.LanguageIndex];
            SetEventsValidate();
        }
        public void ActiveInputField(bool interactable)
        {
            forceValidate.tMP_InputField.interactable = interactable;
            forceArmValidate.tMP_InputField.interactable = interactable;
            forceXForceArmValidate.tMP_InputField.interactable = interactable;
            resistanceValidate.tMP_InputField.interactable = interactable;
            resistanceArmValidate.tMP_InputField.interactable = interactable;
            resistanceXResistanceArmValidate.tMP_InputField.interactable = interactable;
        }
        void SetEventsValidate()
        {
            forceValidate.done.AddListener(CheckAnswers);
            forceArmValidate.done.AddListener(CheckAnswers);
            forceXForceArmValidate.done.AddListener(CheckAnswers);
            resistanceValidate.done.AddListener(CheckAnswers);
            resistanceArmValidate.done.AddListener(CheckAnswers);
            resistanceXResistanceArmValidate.done.AddListener(CheckAnswers);

            forceValidate.tMP_InputField.onEndEdit.AddListener(CheckForBlock);
            forceArmValidate.tMP_InputField.onEndEdit.AddListener(CheckForBlock);
            forceXForceArmValidate.tMP_InputField.onEndEdit.AddListener(CheckForBlock);
            resistanceValidate.tMP_InputField.onEndEdit.AddListener(CheckForBlock);
            resistanceArmValidate.tMP_InputField.onEndEdit.AddListener(CheckForBlock);
            resistanceXResistanceArmValidate.tMP_InputField.onEndEdit.AddListener(CheckForBlock);
        }

        /// <summary>
        /// Runs on each validator's done event and acts only when all six report isDone.
        /// </summary>
        void CheckAnswers()
        {
            if (forceValidate.isDone && forceArmValidate.isDone && forceXForceArmValidate.isDone &&
                resistanceValidate.isDone && resistanceArmValidate.isDone &&
                resistanceXResistanceArmValidate.isDone
                )
            {
                isBlock = false;
                BlockAllWeight(false);
                // counterStatus runs from 0 up to maxCounterStatus. With maxCounterStatus 2,
                // statuses 0, 1 and 2 are checked, and then statusDone fires.
                if (maxCounterStatus != counterStatus)
                {
                    counterStatus++;
                    SetInputValidate();
                }
                else
                {
                    statusDone.Invoke();
                }
            }
        }
        /// <summary>
        /// Only the first non-empty edit after a new balanced state blocks dragging. Clearing
        /// isNewState stops later edits from blocking again after CheckAnswers unblocks.
        /// </summary>
        void CheckForBlock(string s)
        {
            if (!isBlock && isNewState && !string.IsNullOrEmpty(s))
            {
                isNewState = false;
                isBlock = true;
                BlockAllWeight(true);
            }
        }

        /// <summary>
        /// Makes the hook draggable and repositionable again, puts it under this manager, and
        /// unfixes each of its fix points.
        /// </summary>
        public void ResetToInitHook(GameObject hook)
        {
            hook.GetComponent<RepostionObject>().enabled = true;
            hook.GetComponent<RepostionObject>().activeRepostion = true;
            hook.GetComponent<DragGameObject>().blockDrag = false;
            hook.transform.parent = transform;
            foreach (var item in hook.GetComponent<FixObjectV1>().fixObjectData)
            {
                item.isFixed = false;
            }
        }
        /// <summary>
        /// The weight list on hook[0]'s WeightManager serves as the set of all weights; weights
        /// already fixed keep their current drag state.
        /// </summary>
        public void BlockAllWeight(bool block)
        {
            foreach (var item in this.hook[0].GetComponent<WeightManager>().weight)
            {
                if (!item.GetComponent<WeightElement>().isFix)
                    item.GetComponent<DragGameObject>().blockDrag = block;
            }
        }
    }
   
}
