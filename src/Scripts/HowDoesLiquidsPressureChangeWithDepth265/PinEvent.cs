/*
 * Each time RotateToEmpty raises endFill, this clears the isFill flag on the entry of otherObjects
 * selected by its currentIndex.
 */
using UnityEngine;
using Template;

namespace HowDoesLiquidsPressureChangeWithDepth265{
    public class PinEvent : MonoBehaviour
    {
        private RotateToEmpty rotateToEmpty;
        private void Start() {
            rotateToEmpty = GetComponent<RotateToEmpty>();
            rotateToEmpty.endFill.AddListener(DisableIsFill);
        }
        public void DisableIsFill(){
            rotateToEmpty.otherObjects[rotateToEmpty.currentIndex].isFill = false;
        }
    }
}
