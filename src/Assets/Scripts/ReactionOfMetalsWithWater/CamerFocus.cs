/*
 * Forwards focus requests to a CameraFucosOnObject whose target is set from toFocusOn in Awake.
 * SetFocusCameraOn and SetFocusCameraOff call its FocusOn and FocusOff.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class CamerFocus : MonoBehaviour
    {
        [SerializeField] GameObject toFocusOn;
        CameraFucosOnObject fucosOnObject = new CameraFucosOnObject();

        void Awake()
        {
            fucosOnObject.focusOn = toFocusOn;
        }
        /// <summary>
        /// The context menu entry "fon" lets focus be switched on from the inspector.
        /// </summary>
        [ContextMenu("fon")]
        public void SetFocusCameraOn()
        {
            fucosOnObject.FocusOn();

        }

        public void SetFocusCameraOff()
        {
            fucosOnObject.FocusOff();

        }
    }
}
