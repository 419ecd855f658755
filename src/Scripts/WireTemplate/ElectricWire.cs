/*
 * Tracks an ordered list of wiring rules, and a rule is satisfied when the instruction step
 * matches its stepIndex and every wire in it reports isConnected. CheckAllWire looks only at the
 * rule at currentInex: it marks that rule done and raises wairDone. EndRule then raises endRule
 * and moves to the next rule, once button3Dv1 is on or at once when no button is assigned.
 * ResetValues releases the wires of the rule that has just ended.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace WireTemplate
{
    [Serializable]
    public class RuleWire
    {
        public GameObject[] wire;
        public int stepIndex;
        public bool isDone;
        public UnityEvent wairDone;
        public UnityEvent endRule;
    }

    public class ElectricWire : MonoBehaviour
    {
        public Template.Button3DV1 button3Dv1;
        public RuleWire[] rules;
        public int currentInex = 0;

        private VoidCallback onComplete = null;

        bool pass = true;

        public delegate void VoidCallback();

        public void CheckAllWire()
        {
            CheckProcess();
        }

        void CheckProcess()
        {
            if (currentInex < rules.Length)
            {

                if (!rules[currentInex].isDone)
                {
                    CheckRule(() => {
                        if(button3Dv1){
                            if(button3Dv1.isOn){
                                EndRule();
                            }
                        } else {
                            EndRule();
                        }
                    });
                    
                }
                else
                {
                    // A rule that is done but still waiting for the button is checked again here,
                    // which raises wairDone again if its wires are still connected. It ends only
                    // when button3Dv1 is assigned and on.
                    CheckRule(() => {});

                    if(button3Dv1){
                        if (button3Dv1.isOn){
                            EndRule();
                        }
                    }
                }
            }
        }

        void CheckRule(VoidCallback onComplete)
        {
            this.onComplete = onComplete;

            if (rules[currentInex].stepIndex == ListInstructionsManager.instance.currentIndex)
            {
                // An empty wire array leaves pass true, so such a rule completes as soon as its
                // step is reached.
                pass = true;

                foreach (GameObject item in rules[currentInex].wire)
                {
                    if (!item.GetComponent<ElectricWireInfo>().isConnected)
                    {
                        pass = false;
                        break;
                    }
                }

                if (pass)
                {
                    rules[currentInex].isDone = true;
                    rules[currentInex].wairDone.Invoke();
                    onComplete();
                }
            }
        }

        void EndRule()
        {
            rules[currentInex].endRule.Invoke();
            currentInex++;
        }

        public void ResetValues()
        {
            // EndRule has already advanced currentInex, so the wires released are those of the
            // previous rule; at 0 no rule has ended yet.
            if (currentInex == 0) return;

            foreach (var item in rules[currentInex - 1].wire)
            {
                item.GetComponent<ElectricWireInfo>().isConnected = false;
                item.GetComponent<Template.DragGameObject>().blockDrag = false;
                item.GetComponent<Template.RepostionObject>().enabled = true;
            }
        }

    }
}
