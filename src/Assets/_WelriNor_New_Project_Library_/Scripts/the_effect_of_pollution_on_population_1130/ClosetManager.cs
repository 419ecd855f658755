/*
 * Handles closing a closet during instruction steps 7 and 8. CloseCloset and CloseCloset2 count
 * calls, and on the matching calls they rotate this object through SetRotateObject, show the timer
 * panel and start the shared Timer. The other methods switch the foam, the zoom buttons and the
 * two beakers' drag, height, fix and collider state, most of them only at step 7 or 8 as read from
 * ListInstructionsManager. beaker, foam and zoomButton are used at indexes 0 and 1 only, so each
 * needs two entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace the_effect_of_pollution_on_population
{
    public class ClosetManager : MonoBehaviour
    {
        /// <summary>
        /// This class never resets it, so CloseCloset starts the timer only on the second and
        /// fourth calls.
        /// </summary>
        public int conter;
        public GameObject timerPanel;
        public GameObject[] foam;
        public GameObject[] beaker;
        public GameObject[] zoomButton;

        int counter2;
        bool disable;

        public void CloseCloset()
        {
            conter++;
            if (conter == 2 || conter == 4)
            {
                GetComponent<SetRotateObject>().SetRotation(1);
                timerPanel.SetActive(true);
                Timer.instance.StartTimer();
            }           
        }

        public void CloseCloset2()
        {
            if(ListInstructionsManager.instance.currentIndex == 8)
            {
                // Counts only while the current step is 8 and is never reset, so the timer setup
                // below runs once, on the second such call.
                counter2++;
                if (counter2 == 2)
                {
                    Timer.instance.quickTime = 1;
                    Timer.instance.SetTime(300);
                    Timer.instance.timeRemaining = 300;
                    GetComponent<SetRotateObject>().SetRotation(1);
                    Timer.instance.StartTimer();
                    timerPanel.SetActive(true);
                }

            }
           
        }

        public void FoamActivate()
        {
            foam[0].SetActive(true);
            foam[1].SetActive(true);
            // Both foam objects are shown at any step; only the zoom button depends on the step:
            // index 0 for step 7, index 1 for step 8, none otherwise.
            if (ListInstructionsManager.instance.currentIndex == 7)
            {
                zoomButton[0].SetActive(true);
            }
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                zoomButton[1].SetActive(true);
            }
        }

        public void FoamChanges()
        {
            // At other steps the foam levels are left unchanged.
            if(ListInstructionsManager.instance.currentIndex == 8)
            {
                foam[1].GetComponent<FillingSolotion>().Increase(80);
                foam[0].GetComponent<FillingSolotion>().Increase(10);
            }
        }

        /// <summary>
        /// CompleteStep and CompleteStep2 differ only in the step they accept, 7 and 8; at any
        /// other step they do nothing.
        /// </summary>
        public void CompleteStep()
        {
            if(ListInstructionsManager.instance.currentIndex == 7)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext",false,2);
            }
        }
        public void CompleteStep2()
        {
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 2);
            }
        }

        public void BeakerReset()
        {
            // Only the first fixObjectData entry of each beaker is released; then dragging and
            // height handling are turned back on.
            beaker[0].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
            beaker[0].GetComponent<DragGameObject>().blockDrag = false;
            beaker[0].GetComponent<ObjectHight>().enabled = true;


            beaker[1].GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
            beaker[1].GetComponent<DragGameObject>().blockDrag = false;
            beaker[1].GetComponent<ObjectHight>().enabled = true;
        }

        /// <summary>
        /// Turns this object back to rotation 0, waits 1.5 s of scaled game time, turns
        /// repositioning on for both beakers, then returns to rotation 1. If this GameObject is
        /// deactivated during the wait, the remaining steps do not run.
        /// </summary>
        IEnumerator TimerResetPosition()
        {
            GetComponent<SetRotateObject>().SetRotation(0);
            yield return new WaitForSeconds(1.5f);
            beaker[0].GetComponent<RepostionObject>().activeRepostion = true;
            beaker[1].GetComponent<RepostionObject>().activeRepostion = true;
            GetComponent<SetRotateObject>().SetRotation(1);
        }
        public void ResetBeakerRotate()
        {
            StartCoroutine(TimerResetPosition());
        }

        public void ObjectHightActivator()
        {
            if(ListInstructionsManager.instance.currentIndex == 7 || 
                ListInstructionsManager.instance.currentIndex == 8)
            {
                beaker[0].GetComponent<ObjectHight>().enabled = true;
                beaker[1].GetComponent<ObjectHight>().enabled = true;
            }
        }

        /// <summary>
        /// BeakerBox turns both beaker colliders off and BeakerBox1 turns them back on, each only
        /// at step 7 or 8.
        /// </summary>
        public void BeakerBox()
        {
            if (ListInstructionsManager.instance.currentIndex == 7 ||
                ListInstructionsManager.instance.currentIndex == 8)
            {
                beaker[0].GetComponent<BoxCollider>().enabled = false;
                beaker[1].GetComponent<BoxCollider>().enabled = false;
            }
            
        }         
        
        public void BeakerBox1()
        {
            if (ListInstructionsManager.instance.currentIndex == 7 ||
                ListInstructionsManager.instance.currentIndex == 8)
            {
                beaker[0].GetComponent<BoxCollider>().enabled = true;
                beaker[1].GetComponent<BoxCollider>().enabled = true;
            }
            
        }
    }
}
