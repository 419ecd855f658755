/*
 * Raises startFlode on the first mouse press on this object and endFlode on the first release
 * after it. Neither flag is ever cleared, so each event fires at most once.
 */
using UnityEngine;
using UnityEngine.Events;

namespace OxidationReductionReaction_DORDEREN_17
{
    public class AluminumFloded : MonoBehaviour
    {
        public UnityEvent startFlode;
        public UnityEvent endFlode;
        private bool isFill;

        private bool goNext;
        private void OnMouseDown()
        {
            if (!isFill)
            {
                startFlode.Invoke();
                isFill = true;
            }
        }
        
        private void OnMouseUp()
        {
            // A release with no prior press does nothing, since only OnMouseDown sets isFill.
            if (isFill)
            {
                if (!goNext)
                {
                    endFlode.Invoke();
                    goNext = true;
                }
                
            }
        }
        
    }
}
