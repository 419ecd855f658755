/*
 * Empties a pipette onto this paper. When the named pipette touches it while filled and held, the
 * pipette's empty event fires, the pipette is marked empty, and then eventOnPaper fires.
 */
using Pippet;
using UnityEngine.Events;
using UnityEngine;

namespace ThecharacterizationOfCarbohydrates
{
    public class EventsDropOnpaper : MonoBehaviour
    {
        [SerializeField] string pippetName;
        public UnityEvent eventOnPaper;

       
        public void PaperGoNext(int index)
        {
           
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(pippetName))
            {
                SimplePippet simplePippet = other.GetComponent<SimplePippet>();
                if (simplePippet != null && simplePippet.isFill && simplePippet.inHand)
                {
                    simplePippet.empty.Invoke();
                    // Because isFill is cleared, a second touch without refilling fires nothing.
                    simplePippet.isFill = false;
                    eventOnPaper.Invoke();
                }
            }
        }
    }
}
