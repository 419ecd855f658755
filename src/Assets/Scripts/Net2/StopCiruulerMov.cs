/*
 * Stops a circling object at this point when it arrives, locks it there, and shows afterSoptText
 * in place of its angle. Two stops are paired through otherStop: only once both are stopped does
 * NextStep wait six seconds, release the focus and complete the f12 step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace Net2{
    public class StopCiruulerMov : MonoBehaviour
    {
        public StopCiruulerMov otherStop;
        public string toStopName;
        public string afterSoptText;
        public CameraFucosOnObject focus;
        public bool stoped;
        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(toStopName))
            {

                // Clearing canMoving also makes CirculerMovment stop refreshing its text, so
                // afterSoptText stays shown.
                other.GetComponent<DragTopDown>().canMoving = false;
                other.transform.position = transform.position;
                stoped = true;
                other.GetComponent<CirculerMovment>().UpdateText(afterSoptText);
                StartCoroutine(NextStep());
            }
        }

        IEnumerator NextStep(){
            SoundSceneManager.instance.PlayClip(1);
            
            if(otherStop.stoped){
                if(StepsOrderManager.instance.CurrentEvventType() == EventStepType.f12){
                    yield return new WaitForSeconds(6);
                    focus.FocusOff();
                    StepsOrderManager.instance.SetStepCompleted(EventStepType.f12);
                }                
            }
        }

    }
}
