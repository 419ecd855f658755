/*
 * Drives a sequence of mixing rules. Each Fill call is checked against the current rule's material
 * name and instruction step. A match starts the solution filling and color change, schedules
 * objects to be shown or hidden, and then moves on to the next rule. Rules are therefore consumed
 * strictly in array order, one per accepted call.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.Events;

namespace Template
{
    [System.Serializable]
    public class Elments
    {
        public GameObject obj;
        public float time;
    }
    [System.Serializable]
    public class Rule
    {
        public string materialName;
        public bool completed;
        public int indexStep;
        public bool shouldGoNextInstruction;

        [Header("Message")]
        [Space]
        public bool shouldNotice;
        public string messageKey;
        public float activeTime;



        [Header("Filling solotion")]
        [Space]
        public FillingSolotion fillingSolotion;
        public SkinnedMeshRenderer solotion;
        public Color mixColor;
        public float amountIncrease;
        public Animator[] anim;


        [Header("Activt/InActive Objects")]
        [Space]
        public Elments[] activeElments;
        public Elments[] inActiveElments;
        public int countDrop = 1;

        public float durationChangeColor = 10f;
    }


    public class GraduatedRules : MonoBehaviour
    {
        public Rule[] rules;
        public int cutrrentRuleIndex;

        public UnityEvent unityEvent;

        public void  Fill(string materialName)
        {
            // Both checks must pass. A wrong material, or a call during a different instruction
            // step, is ignored and the rule index does not move.
            if (materialName == rules[cutrrentRuleIndex].materialName && rules[cutrrentRuleIndex].indexStep == ListInstructionsManager.instance.currentIndex)
            {
                // Sets the fields directly instead of calling Increase, so each rule adds to the
                // target. Starting from a target of 0, amountIncrease 30 and then 20 give targets
                // of 30 and then 50.
                rules[cutrrentRuleIndex].fillingSolotion.shouldIncrease = true;
                rules[cutrrentRuleIndex].fillingSolotion.fullAmmountFill += rules[cutrrentRuleIndex].amountIncrease;
                rules[cutrrentRuleIndex].solotion.material.DOColor(rules[cutrrentRuleIndex].mixColor, rules[cutrrentRuleIndex].durationChangeColor);

                for(int i = 0; i < rules[cutrrentRuleIndex].activeElments.Length; i++)
                {
                    // The rule index is passed by value, so the increment at the end of this
                    // method does not change which rule a pending coroutine reads.
                    StartCoroutine(Active(i, true,cutrrentRuleIndex));
                }

                for (int i = 0; i < rules[cutrrentRuleIndex].inActiveElments.Length; i++)
                {
                    StartCoroutine(Active(i, false, cutrrentRuleIndex));
                }

                if(rules[cutrrentRuleIndex].shouldNotice)
                {
                    MessageRobot.instance.ShowTextMessageWith(rules[cutrrentRuleIndex].messageKey, true, rules[cutrrentRuleIndex].activeTime);
                }

                rules[cutrrentRuleIndex].completed = true;
                if (rules[cutrrentRuleIndex].shouldGoNextInstruction)
                {
                    unityEvent.Invoke();
                }
                foreach (Animator anim in rules[cutrrentRuleIndex].anim)
                {
                    anim.enabled = true;
                }
                cutrrentRuleIndex++;
               
            }
        }

        IEnumerator Active(int i,bool active,int currentRule)
        {
            // For example, an active element with time 2 appears 2 s after the Fill call.
            Elments element = active ? rules[currentRule].activeElments[i] : rules[currentRule].inActiveElments[i];
            yield return new WaitForSeconds(element.time);
            element.obj.SetActive(active);
        }
    }
}
