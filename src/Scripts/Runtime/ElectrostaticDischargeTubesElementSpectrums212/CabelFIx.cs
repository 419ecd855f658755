/*
 * Handles two wires whose ends are dragged onto numbered fix points, and controls which outlines
 * and colliders are active at instruction steps 5 and 6. Start hooks each wire's drag and fix
 * events, keeps its starting rotation and listens for completed steps. A fix event marks the
 * dragged wire done, prepares the ElectricWire rule for the current step, and marks the
 * HighlighterRule named by the fix point's fixName. DecideEnable then uses those done flags to
 * enable the next colliders. ResetValue puts the wires back to their starting state and is called
 * from EventMoveAndReset.
 */
using System;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using WireTemplate;

namespace ElectrostaticDischargeTubesElementSpectrums212
{
    [System.Serializable]
    public class HighlighterRule
    {
        public cakeslice.Outline outlineFirst;
        public EventMoveAndReset eventMove;
        public BoxCollider otherBox;
        public int stepIndex;
        public bool done;
    }
    [System.Serializable]
    public class WireDragFixOther
    {
        public int index;
        public DragGameObject wireDragObject;
        public FixObject wireFixObject;

        public HighlighterRule[] highlighterRules;
        public bool done;
        [HideInInspector]
        public Quaternion initRotate;

    }
    public class CabelFIx : MonoBehaviour
    {
        public WireDragFixOther[] wireOther;
        /// <summary>
        /// Index of the wire that started dragging most recently; FirstDone and EndDrag act on it.
        /// </summary>
        int currentIndex;
        // Start is called before the first frame update
        void Start()
        {
            foreach (WireDragFixOther e in wireOther)
            {
                e.wireDragObject.onStartDrag.AddListener(StartDrag);
                e.wireDragObject.onEndDrag.AddListener(EndDrag);
                e.wireFixObject.objectFixedEvent.AddListener(FirstDone);
                e.initRotate = e.wireDragObject.transform.rotation;
            }
            StepsOrderTemplate.instance.OnStepCompleted.AddListener(DecideEnable);
        }

   

        void DecideEnable()
        {
        
            // At step 5, once rule 0 is done on both wires, their connection colliders and the
            // parent collider of wire 0's target are turned off; otherwise the colliders of every
            // rule 0 not yet done are turned on.
            if (ListInstructionsManager.instance.currentIndex == 5)
            {
                if (wireOther[0].highlighterRules[0].done && wireOther[1].highlighterRules[0].done)
                {
                    wireOther[1].highlighterRules[0].otherBox.enabled = false;
                    wireOther[0].highlighterRules[0].otherBox.enabled = false;
                    wireOther[0].highlighterRules[0].otherBox.transform.parent.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    DisableEnableAll(true, 0, 1);

                }
            }
            else if(ListInstructionsManager.instance.currentIndex == 6)
            {
                // At step 6 it looks for a rule from index 1 up that is done on one wire but not
                // on the other, using (i+1)%2 as the partner, which pairs wire 0 with wire 1.
                all = true;
                for(int i=0;i<wireOther.Length;i++)
                {
                    for(int j=1;j<wireOther[i].highlighterRules.Length;j++)
                    {
                        // Example: if rule 2 is done on wire 0 but not on wire 1, wire 1's rule 2
                        // collider is enabled and both loops end.
                        if(wireOther[i].highlighterRules[j].done&&!wireOther[(i+1)%2].highlighterRules[j].done)
                        {
                            all = false;
                            wireOther[(i + 1) % 2].highlighterRules[j].otherBox.enabled = true;
                            break;
                        }
                    }
                    if(!all)
                        break;
                    // This runs after each wire that is scanned without a mismatch, so it can run
                    // for wire 0 before the scan of wire 1 finds one.
                    if (all)
                    {
                        // The upper bound is the rule count of wireOther[currentIndex], so every
                        // wire needs at least that many rules.
                        DisableEnableAll(true, 1, wireOther[currentIndex].highlighterRules.Length);
                    }
                }
             

            }


        }
        void FirstDone()
        {
            if (!wireOther[currentIndex].done)
            {
  
                wireOther[currentIndex].done = true;
                // Only the current wire's fix object is turned to its fix point's rotation.
                wireOther[currentIndex].wireFixObject.transform.rotation =wireOther[currentIndex].wireFixObject.fixPostion.point.rotation;
                if (ListInstructionsManager.instance.currentIndex == 5)
                {
                    // Points ElectricWire at rule 0 for step 5 or rule 1 for step 6, and clears
                    // that rule's isDone.
                    GetComponent<ElectricWire>().currentInex = 0;
                    GetComponent<ElectricWire>().rules[0].isDone = false;

                }
                else if (ListInstructionsManager.instance.currentIndex == 6)
                {
                    GetComponent<ElectricWire>().currentInex = 1;
                    GetComponent<ElectricWire>().rules[1].isDone = false;
                }
                // fixName picks the rule to mark: "11" and "22" mark rule 0 of wire 1 and wire 0,
                // "1" to "4" mark wire 1's rules 1 to 4, and "01" to "04" mark wire 0's rules 1 to
                // 4, the latter also enabling that rule's collider. Any other name marks nothing.
                switch (wireOther[currentIndex].wireFixObject.fixPostion.fixName)
                {
                    case "11":
                        wireOther[1].highlighterRules[0].done = true;
                        break;
                    case "22":
                        wireOther[0].highlighterRules[0].done = true;
                        break;
                    case "1":
                        wireOther[1].highlighterRules[1].done = true;
                        wireOther[1].highlighterRules[1].otherBox.enabled = true;

                        break;
                    case "2":
                        wireOther[1].highlighterRules[2].done = true;
                        wireOther[1].highlighterRules[2].otherBox.enabled = true;
                        break;
                    case "3":
                        wireOther[1].highlighterRules[3].done = true;
                        wireOther[1].highlighterRules[3].otherBox.enabled = true;
                        break;
                    case "4":
                        wireOther[1].highlighterRules[4].done = true;
                        wireOther[1].highlighterRules[4].otherBox.enabled = true;
                        break;
                    case "01":
                        wireOther[0].highlighterRules[1].done = true;
                        wireOther[0].highlighterRules[1].otherBox.enabled = true;
                        break;
                    case "02":
                        wireOther[0].highlighterRules[2].done = true;
                        wireOther[0].highlighterRules[2].otherBox.enabled = true;
                        break;
                    case "03":
                        wireOther[0].highlighterRules[3].done = true;
                        wireOther[0].highlighterRules[3].otherBox.enabled = true;
                        break;
                    case "04":
                        wireOther[0].highlighterRules[4].done = true;
                        wireOther[0].highlighterRules[4].otherBox.enabled = true;
                        break;

                }
                EndDrag();

            }
        }
        void StartDrag()
        {
            currentIndex = GetIndex();
            Highlighter(currentIndex, true);
        }
        void EndDrag()
        {
            Highlighter(currentIndex, false);
        }
        void Highlighter(int index, bool enabled)
        {
            foreach (HighlighterRule e in wireOther[index].highlighterRules)
            {
                // Only rules for the current instruction index, or those with stepIndex -1, are
                // touched.
                if (ListInstructionsManager.instance.currentIndex == e.stepIndex || e.stepIndex == -1)
                {
                    if (!e.done)
                    {
                        if (e.eventMove.isMoved)
                        {
                            // An unfinished rule shows or hides its outline, but only after its
                            // EventMoveAndReset has moved.
                            e.outlineFirst.eraseRenderer = !enabled;

                        }
                    }
                    else
                    {
                        // A finished rule can only have its outline hidden, never shown again.
                        if (!enabled && e.eventMove.isMoved)
                            e.outlineFirst.eraseRenderer = !enabled;
                    }
                }
            }
        }
        /// <summary>
        /// Restores each wire's rotation, connection flag, repositioning, dragging and fix state;
        /// the HighlighterRule done flags are kept.
        /// </summary>
        public void ResetValue()
        {
            for (int i = 0; i < wireOther.Length; i++)
            {
                wireOther[i].wireDragObject.transform.rotation = wireOther[i].initRotate;
                wireOther[i].wireDragObject.GetComponent<ElectricWireInfo>().isConnected = false;
                wireOther[i].wireDragObject.GetComponent<RepostionObject>().enabled = true;
                wireOther[i].wireDragObject.blockDrag = false;
                wireOther[i].wireFixObject.isFixed = false;
                wireOther[i].done = false;



            }

        }
        int GetIndex()
        {
            for (int i = 0; i < wireOther.Length; i++)
            {
                if (wireOther[i].wireDragObject.isDraging)
                {
                    return i; // بازگشت ایندکس در صورت یافتن
                }
            }
            return -1; // بازگشت مقدار نادرست در صورت نیافتن
        }

   
        /// <summary>
        /// Covers rules from startIndexHighlighter up to, but not including, endIndexHighlighter,
        /// and skips rules already done; both the outline's own collider and its parent's are set.
        /// </summary>
        void DisableEnableAll(bool Enable, int startIndexHighlighter, int endIndexHighlighter)
        {
            for (int i = 0; i < wireOther.Length; i++)
            {
                for (int j = startIndexHighlighter; j < endIndexHighlighter; j++)
                {
                    if (!wireOther[i].highlighterRules[j].done)
                    {
                        wireOther[i].highlighterRules[j].outlineFirst.GetComponent<BoxCollider>().enabled = Enable;
                        wireOther[i].highlighterRules[j].outlineFirst.transform.parent.GetComponent<BoxCollider>().enabled = Enable;
                    }
                }
            }
        }

        /// <summary>
        /// Reset to true at the start of every step-6 check in DecideEnable.
        /// </summary>
        bool all=true;
    }
}
