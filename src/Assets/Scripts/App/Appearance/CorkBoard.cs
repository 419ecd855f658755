/*
 * Sets up the cork board's inspector references: colliders used to align the angle paper, glass,
 * two pins and ruler, and names that identify those objects. On entry, a collider without a
 * Refraction FixObject is ignored. On exit, the angle-paper flag is cleared when an object whose
 * name contains anglePapaerTag leaves. SwitchCamera shows helper camera 0 through FPSManager.
 */
using DG.Tweening;
using UnityEngine;
using Template;

namespace Refraction
{
    public class CorkBoard : MonoBehaviour
    {

        #region Inspector Variables
        /// <summary>
        /// Colliders to position with screen space
        /// </summary>

        [SerializeField, Header("To Align the Objects to correct position")]
        private Collider anglePaperCollider;
        [SerializeField]
        private Collider glassCollider;
        [SerializeField]
        private Collider pinCollider1;
        [SerializeField]
        private Collider pinCollider2;
        [SerializeField]
        private Collider rulerCollider;
        
        /// <summary>
        /// objects names used in OntriggerEnter to fix
        /// </summary>
        [SerializeField,Space]
        [Header("Object names to Intract with")]
        private string anglePapaerTag;
        [SerializeField]
        private string glassSlabTag;
        [SerializeField]
        private string pinTag;
        [SerializeField]
        private string rulerTag;

        #endregion

        #region Varaibles
        /// <summary>
        /// Placement flags for the angle paper and glass; only the exit handler below changes
        /// anglePaperIn.
        /// </summary>
        bool anglePaperIn, glassIn;
        public int pinCounter;
        #endregion

        #region OnTriggerEnter&Exit
        private void OnTriggerEnter(Collider other) {
           
            if (other.GetComponent<FixObject>() == null) {
                return;
            }
        }

        /// <summary>
        /// Matches by substring of the object's name rather than by tag, and only clears the flag
        /// when it was set.
        /// </summary>
        private void OnTriggerExit(Collider other) {
            if (other.name.Contains(anglePapaerTag) && anglePaperIn) {
                anglePaperIn = false;
            }
        }
        #endregion

        
        /// <summary>
        /// Same FPSManager call that ActiveHelperCam makes, fixed to index 0.
        /// </summary>
        void SwitchCamera() {
            FPSManager.instance.ActiveHelperCamera(0, true);
        }
    }
}
