/*
 * Invokes onCompletedDo when Active is called, but only while
 * ListInstructionsManager.instance.Completed is true.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Salt
{
    public class ActiveColliderButtonBunsen : MonoBehaviour
    {
        public UnityEvent onCompletedDo;
        public void Active()
        {
            if (ListInstructionsManager.instance.Completed)
            {
                onCompletedDo.Invoke();
            }
        }
    }


}
