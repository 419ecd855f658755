/*
 * Declares Inspector data for a beaker trigger: entries that pair a pipe object with a UnityEvent
 * and its own isTrigger flag, plus a timer-start event.
 */
using UnityEngine;
using UnityEngine.Events;
namespace ThecharacterizationOfCarbohydrates
{
    [System.Serializable]
    public class PipeInBeaker
    {
        public GameObject pipeObject;
        public UnityEvent onTrigger;
        public bool isTrigger;
    }
    public class CheckPipesInBeaker : MonoBehaviour
    {
        public PipeInBeaker[] pipeInBeakers;
        public UnityEvent timerStarts;
        int count = 0;

        private void OnTriggerEnter(Collider other)
        {
        }
    }
}
