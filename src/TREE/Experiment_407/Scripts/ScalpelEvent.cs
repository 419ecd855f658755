/*
 * Animates cutting chickpeas and peas over two instruction steps and manages the fill state of
 * RotateToEmpty's targets. StepIndexFirstRotation and StepIndexSecoundRotation select which
 * animation and which end-of-fill reaction run. At the first step, a fill end can show a message
 * for the corn or rice target, and EnableIsFill then completes that step and rearms every target
 * with secoundRotate. At the second step, a fill end unlocks the answer fields for the current
 * target.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;
using DG.Tweening;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using DissolvingConcept313;
using UnityEngine.Video;
using UnityEngine;
namespace AreAllSeedsTheSame384
{
    public class ScalpelEvent : MonoBehaviour
    {
        public int StepIndexFirstRotation;
        public int StepIndexSecoundRotation;
        public float xPosChange;

        [Space]
        public Vector3 chickpeasPos;
        public Vector3 chickpeasRotation;
        public Transform firstChickpeas;
        public Transform secoundChickpeas;
        public Transform halfChickpeas;
        public Transform secoundhalfChickpeas;
        [Space]
        public Vector3 peasPos;
        public Vector3 peasRotation;
        public Transform firstPeas;
        public Transform secoundPeas;
        public Transform halfPeas;
        public Transform secoundhalfPeas;
        [Space]
        public string messageRobotGoNext;
        public string messageRobotCorn;
        public string messageRobotRice;
        public int cornObjectIndex;
        public int riceObjectIndex;
        [Space]
        public float duration;
        [Space]
        public Quaternion secoundRotate;
        [Space]
        public GameObject[] answers;
        public GameObject[] answersEn;
        RotateToEmpty rotateToEmpty;
        CountEvent countEvent;
        /// <summary>
        /// DisableIsFill is hooked to endFill here, so it runs at the end of every fill.
        /// </summary>
        void Awake()
        {
            countEvent = GetComponent<CountEvent>();
            rotateToEmpty = GetComponent<RotateToEmpty>();
            rotateToEmpty.endFill.AddListener(DisableIsFill);
        }
        /// <summary>
        /// At the first step, the two halves move to mirrored positions, the second with x negated
        /// and its z rotation negated; chickpeasPos (0.1, 0, 0) sends the first to x 0.1 and the
        /// second to x -0.1. At the second step, the half pieces turn and spread apart by
        /// xPosChange each, so halves at x 0 with an xPosChange of 0.05 end at -0.05 and 0.05.
        /// </summary>
        public void StartCutChickpeas()
        {
            if (ListInstructionsManager.instance.currentIndex == StepIndexFirstRotation)
            {
                firstChickpeas.DOLocalMove(chickpeasPos, duration);
                firstChickpeas.DOLocalRotate(chickpeasRotation, duration);
                secoundChickpeas.DOLocalMove(new Vector3(-chickpeasPos.x, chickpeasPos.y, chickpeasPos.z), duration);
                secoundChickpeas.DOLocalRotate(new Vector3(chickpeasRotation.x, chickpeasRotation.y, -chickpeasRotation.z), duration);


            }
            else if (ListInstructionsManager.instance.currentIndex == StepIndexSecoundRotation)
            {
                halfChickpeas.DOLocalRotate(chickpeasRotation, duration);
                secoundhalfChickpeas.DOLocalRotate(chickpeasRotation, duration);
                halfChickpeas.DOLocalMoveX(halfChickpeas.localPosition.x - xPosChange, duration);
                secoundhalfChickpeas.DOLocalMoveX(secoundhalfChickpeas.localPosition.x + xPosChange, duration);
            }
        }
        /// <summary>
        /// Unlike the chickpeas, the peas mirror on z for position and on x for rotation; at the
        /// second step the halves only rotate.
        /// </summary>
        public void StartCutPeas()
        {
            if (ListInstructionsManager.instance.currentIndex == StepIndexFirstRotation)
            {
                firstPeas.DOLocalMove(peasPos, duration);
                firstPeas.DOLocalRotate(peasRotation, duration);
                secoundPeas.DOLocalMove(new Vector3(peasPos.x, peasPos.y, -peasPos.z), duration);
                secoundPeas.DOLocalRotate(new Vector3(-peasRotation.x, peasRotation.y, peasRotation.z), duration);


            }
            else if (ListInstructionsManager.instance.currentIndex == StepIndexSecoundRotation)
            {
                halfPeas.DOLocalRotate(peasRotation, duration);
                secoundhalfPeas.DOLocalRotate(peasRotation, duration);
            }
        }

        /// <summary>
        /// Marks the target just emptied as not filled. The answers arrays are indexed by
        /// RotateToEmpty's target index, so they need an entry for each target.
        /// </summary>
        void DisableIsFill(){
                rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].isFill = false;
                if(ListInstructionsManager.instance.currentIndex == StepIndexFirstRotation){
                    if(rotateToEmpty.currentIndex == cornObjectIndex){
                        MessageRobot.instance.ShowTextMessageWith(messageRobotCorn,false,3);
                    }   
                    if(rotateToEmpty.currentIndex == riceObjectIndex){
                        MessageRobot.instance.ShowTextMessageWith(messageRobotRice,false,3);
                    }   
                }else if(ListInstructionsManager.instance.currentIndex == StepIndexSecoundRotation){
                    answers[rotateToEmpty.currentIndex].GetComponent<TMPro.TMP_InputField>().readOnly = false;
                    answersEn[rotateToEmpty.currentIndex].GetComponent<TMPro.TMP_InputField>().readOnly = false;
                }
        }
        public void EnableIsFill()
        {
            StartCoroutine(StartEnableIsFill());
            
        }

        /// <summary>
        /// Waits at least 0.01 seconds, so the step index is read on a later frame. Resetting
        /// count, disabling this collider and setting every target back to filled with the second
        /// rotation prepares the second step.
        /// </summary>
        IEnumerator StartEnableIsFill(){
            yield return new WaitForSeconds(0.01f);
             if(ListInstructionsManager.instance.currentIndex == StepIndexFirstRotation){
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWith(messageRobotGoNext,false,3);
                this.GetComponent<BoxCollider>().enabled = false;
                countEvent.count = 0;
                foreach (var item in rotateToEmpty.otherObjects)
                {
                    item.rotateAngle = secoundRotate;
                    item.isFill = true;
                }
             }
        }
    }
}
