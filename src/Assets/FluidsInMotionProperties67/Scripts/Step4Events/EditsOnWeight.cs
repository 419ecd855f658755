/*
 * Sets the scale's itemWeight for a beaker. It uses fixed values when the RotateToEmpty on this
 * object starts and ends filling. During instruction 6 it also sets the weight when this object is
 * pressed while the beaker is dragged, or released while not rotating. RotateToEmpty must be on
 * the same GameObject, because Awake subscribes to its events.
 */
using UnityEngine;

namespace ChemicalEquation
{
    //this script change weight depand on the beaker current position(when we fill it)
    public class EditsOnWeight : MonoBehaviour
    {
        [SerializeField]
        CalculateWeight.ObjectsWeight objectsWeight;
        Template.RotateToEmpty rotateToEmpty;
        public GameObject beaker;

        // Start is called before the first frame update
        void Awake()
        {
            rotateToEmpty = GetComponent<Template.RotateToEmpty>();
            rotateToEmpty.startFill.AddListener(() => {
                UpdateWeight(24.8f);

            });
            rotateToEmpty.endFill.AddListener(() => {
                UpdateWeight(76.4f);
            });
        }
        private void OnMouseDown()
        {
            if (beaker.GetComponent<Template.DragGameObject>().isDraging
                && Template.ListInstructionsManager.instance.currentIndex == 6) {
                // Only applies while the beaker is being dragged at instruction 6; otherwise the
                // weight keeps its last value.
                objectsWeight.itemWeight = -6.4f;
            }
        }
        private void UpdateWeight(float value)
        {
            objectsWeight.itemWeight = value;
        }
        private void OnMouseUp()
        {
            // Released at instruction 6 without an active rotation, the weight returns to the same
            // value endFill sets.
            if (!rotateToEmpty.IsRotateNow
                && Template.ListInstructionsManager.instance.currentIndex == 6) {
                objectsWeight.itemWeight = 76.4f;
            }
        }
    }
}
