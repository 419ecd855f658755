/*
 * Runs a two-stage cutting sequence keyed to two instruction step indices. At the first step, the
 * cut methods move the whole chickpeas and peas apart as mirrored pairs. At the second step they
 * turn the halves. When RotateToEmpty raises endFill, the current target's isFill is cleared. At
 * the first step this shows the corn or rice message for matching indices, and at the second step
 * it unlocks the answer fields with the same index. EnableIsFill then completes the first step,
 * resets the count and re-arms every target with secoundRotate for the second stage.
 */
using UnityEngine;
using System.Collections;
using Template;
using DissolvingConcept313;
using DG.Tweening;
using TMPro;

namespace ScienceSkillClassification528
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
        private void Awake()
        {
           countEvent= GetComponent<CountEvent>();
            rotateToEmpty = GetComponent<RotateToEmpty>();
            rotateToEmpty.endFill.AddListener(DisableIsFill);
        }
        public void StartCutChickpeas()
        {
            if (ListInstructionsManager.instance.currentIndex == StepIndexFirstRotation)
            {
                firstChickpeas.DOLocalMove(chickpeasPos, duration, false);
                firstChickpeas.DOLocalRotate(chickpeasRotation, duration);
                // The second chickpea mirrors the first across x and z-rotation; for example
                // chickpeasPos (0.05, 0, 0) sends the second to (-0.05, 0, 0).
                secoundChickpeas.DOLocalMove(new Vector3(-chickpeasPos.x, chickpeasPos.y, chickpeasPos.z), duration, false);
                secoundChickpeas.DOLocalRotate(new Vector3(chickpeasRotation.x, chickpeasRotation.y, -chickpeasRotation.z), duration);

            }
            else if (ListInstructionsManager.instance.currentIndex == StepIndexSecoundRotation)
            {
                halfChickpeas.DOLocalRotate(chickpeasRotation, duration);
                secoundhalfChickpeas.DOLocalRotate(chickpeasRotation, duration);

                // The halves move apart from their current x by xPosChange each way; for example,
                // from x = 0 with xPosChange 0.02 they end at -0.02 and +0.02.
                halfChickpeas.DOLocalMoveX(halfChickpeas.localPosition.x- xPosChange, duration, false);
                secoundhalfChickpeas.DOLocalMoveX(secoundhalfChickpeas.localPosition.x+xPosChange, duration, false);

            }
        }
        public void StartCutPeas()
        {
            if (ListInstructionsManager.instance.currentIndex == StepIndexFirstRotation)
            {
             firstPeas.DOLocalMove(peasPos, duration, false);
             firstPeas.DOLocalRotate(peasRotation, duration);
             // Peas mirror across z position and x-rotation, not x as the chickpeas do.
             secoundPeas.DOLocalMove(new Vector3(peasPos.x,peasPos.y,-peasPos.z), duration, false);
             secoundPeas.DOLocalRotate(new Vector3(-peasRotation.x,peasRotation.y,peasRotation.z), duration);

            }
            else if (ListInstructionsManager.instance.currentIndex == StepIndexSecoundRotation)
            {
                // At the second step the pea halves only rotate, without the sideways move.
                halfPeas.DOLocalRotate(peasRotation, duration);
                secoundhalfPeas.DOLocalRotate(peasRotation, duration);
            }
        }
        void DisableIsFill()
        {
            // Only the target just emptied loses its fill flag.
            rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].isFill = false;
           if (ListInstructionsManager.instance.currentIndex == StepIndexFirstRotation)
            {
                if (rotateToEmpty.currentIndex == cornObjectIndex)
                {
                    MessageRobot.instance.ShowTextMessageWith(messageRobotCorn, false, 3f);
                }
                if (rotateToEmpty.currentIndex == riceObjectIndex)
                {
                    MessageRobot.instance.ShowTextMessageWith(messageRobotRice, false, 3f);

                }
            }
            else if (ListInstructionsManager.instance.currentIndex == StepIndexSecoundRotation)
            {
                // Answer fields are indexed by the target index, so answers and answersEn must
                // follow the order of otherObjects.
                answers[rotateToEmpty.currentIndex].GetComponent<TMP_InputField>().readOnly = false;
                answersEn[rotateToEmpty.currentIndex].GetComponent<TMP_InputField>().readOnly = false;
                
            }
        }
        public void EnableIsFill()
        {
            StartCoroutine(StartEnableIsFill());
           
        }
        IEnumerator StartEnableIsFill()
        {
            // The step index is read after a 0.01 s wait rather than at call time.
            yield return new WaitForSeconds(0.01f);
            if (ListInstructionsManager.instance.currentIndex == StepIndexFirstRotation)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWith(messageRobotGoNext, false, 3f);
                GetComponent<BoxCollider>().enabled = false;
                // The count starts from zero again for the second stage.
                countEvent.count = 0;
                foreach (var item in rotateToEmpty.otherObjects)
                {
                    // Every target is refilled with the second-stage angle, so it can be emptied
                    // again at the next step.
                    item.rotateAngle = secoundRotate;
                    item.isFill = true;
                }
            }
        }
    }
}
