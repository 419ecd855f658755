/*
 * Checks whether groups of tools in the scene are finished: spatulas that mixed, pins fixed in
 * place, cups fixed in place, and objects active on the table. Each check counts the finished
 * items and passes the count and array to IsInBoundOfAarrayHelper.InBound. When that check returns
 * false, it completes the current step or fires objectEvent. The table check runs as a coroutine
 * and, after a delay, sets a flag that stops it from firing again.
 */
using UnityEngine;
using Template;
using System.Collections;
using UnityEngine.Events;
namespace DensityCurrents_JO_252
{
    public class CheckTools : MonoBehaviour
    {
        [SerializeField] SpatulaMixAnmation[] spatulas;
        [SerializeField] FixObject[] pinFixes;
        [SerializeField] FixObject[] cupFixes;
        [SerializeField] GameObject[] objects;
        public float time;
        /// <summary>
        /// Fired by the table check; the delay in time starts after this call.
        /// </summary>
        public UnityEvent objectEvent;
        private bool isDone;
        public void CheckMixEnd()
        {
            int count = 0;
            // DisableSwitchStepsOrder is called once for each completed spatula, not once in
            // total.
            foreach (SpatulaMixAnmation spatula in spatulas)
            {
                if (spatula.completed)
                {
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.DisableSwitchStepsOrder();
                    }
                    count++;
                }
            }
            // The step is completed only when InBound returns false for the completed count.
            if (!IsInBoundOfAarrayHelper.InBound<SpatulaMixAnmation>(count, spatulas))
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        /// <summary>
        /// Same pattern as the mix check, counting FixObject.isFixed over the pin array.
        /// </summary>
        public void CheckPinFixEnd()
        {
            int count = 0;
            foreach (FixObject fix in pinFixes)
            {
                if (fix.isFixed)
                {
                    count++;
                }
            }
            if (!IsInBoundOfAarrayHelper.InBound<FixObject>(count, pinFixes))
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        /// <summary>
        /// Same pattern again, over the cup array.
        /// </summary>
        public void CheckCupFixEnd()
        {
            int count = 0;
            foreach (FixObject fix in cupFixes)
            {
                if (fix.isFixed)
                {
                    count++;
                }
            }
            if (!IsInBoundOfAarrayHelper.InBound<FixObject>(count, cupFixes))
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        public void CheckIfPinsOnTable()
        {
            StartCoroutine(IsOn());
        }
        /// <summary>
        /// Counts objects that are active themselves, using activeSelf, whether or not their
        /// parents are active.
        /// </summary>
        IEnumerator IsOn()
        {
            int count = 0;
            foreach (GameObject obj in objects)
            {
                if (obj.activeSelf)
                {
                    count++;
                }
            }
            if (!IsInBoundOfAarrayHelper.InBound<GameObject>(count, objects) && !isDone)
            {
                objectEvent.Invoke();
                yield return new WaitForSeconds(time);
                // isDone is set only once the wait ends, and from then on the event cannot fire
                // again.
                isDone = true;
            }
        }
    }
}
