/*
 * Fires onMouseDown once, on the first click on this object's collider made while isActive is
 * true. isDone is never cleared here, so later clicks do nothing.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PrecipitationReactions30
{
    public class FilterPaperHandle : MonoBehaviour
    {
        #region Fields 


        public UnityEvent onMouseDown;
        bool isDone;

        #endregion

        #region Properties 

        public bool isActive { get; set; }

        #endregion

        #region Private Callback 

        void OnMouseDown()
        {
            if (isActive && !isDone)
            {
                isDone = true;
                onMouseDown.Invoke();
            }
        }

        #endregion
    }

}
