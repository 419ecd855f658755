/*
 * Lets a filled eye dropper on this object deliver into the listed pipes, each pipe only once. A
 * match fires that pipe's event, empties the dropper and disables the pipe's BoxCollider. With
 * goNext it then completes the step once all pipes are done; otherwise it fires eventAfterFillPipe
 * after every fill.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ThecharacterizationOfCarbohydrates
{
    [System.Serializable]
    public class Pipes
    {
        public string otherName;
        public UnityEvent onEnter;
        public bool isTrigger;
    }
    public class EventStepFillPipe : MonoBehaviour
    {
        public bool goNext;
        public Pipes[] pipes;
        public UnityEvent eventAfterFillPipe;
        int count = 0;

        private void OnTriggerEnter(Collider other)
        {
            foreach (var pipe in pipes)
            {
                // Clearing isFill on a match means one fill serves at most one pipe, even if
                // several entries share a name; isTrigger stops a pipe from being counted twice.
                if (other.name == pipe.otherName && GetComponent<FillAndEmptyEyeDropper1>().isFill&&pipe.isTrigger==false)
                {
                    count++;
                    pipe.onEnter.Invoke();
                    pipe.isTrigger = true;
                    GetComponent<FillAndEmptyEyeDropper1>().isFill = false;
                    other.GetComponent<BoxCollider>().enabled=false;
                    GoNext();
                }
            }
        }
        void GoNext()
        {
            if(goNext)
            {
                // Completion waits until InBound reports count outside the pipes array.
                if (!IsInBoundOfAarrayHelper.InBound(count, pipes))
                {
                    StepsOrderManager.instance.SetStepCompleted();
                }
            }
            else
            {
                eventAfterFillPipe.Invoke();
            }
           
        }
    }
}
