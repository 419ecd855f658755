/*
 * When the FixObject on the same object reports it is fixed, points the highlight at the
 * configured rule indices and shows it. After 0.2 seconds it raises the linked fill by 72.
 */
using Template;
using UnityEngine;

namespace EnzymeReaction_DORDEREN_21
{
    public class IncreaseBeakerFill : MonoBehaviour
    {
        private FixObject fixObject;
        public FillingSolotion increaseblend;
        public HighlightObject highlightObject;
        public int indexI;
        public int indexJ;
        /// <summary>
        /// Needs a FixObject on the same GameObject, and the listener is added only once, here.
        /// </summary>
        private void Awake()
        {
            fixObject = GetComponent<FixObject>();
            fixObject.objectFixedEvent.AddListener(FixPipe);
        }
        public void FixPipe()
        {

            highlightObject.IndexI = indexI;
            highlightObject.IndexJ = indexJ;
            highlightObject.SetObjectActive();
            // Invoke finds the method by its name string, so renaming FillIncreased breaks the
            // delayed fill.
            Invoke("FillIncreased",0.2f);
            
        }

        public void FillIncreased()
        {
            increaseblend.Increase(72);
        }

    }
}
