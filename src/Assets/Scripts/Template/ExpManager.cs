/*
 * Keeps a flag for whether safety tools are active, and can reopen the safety tools panel when the
 * instruction list currently has them.
 */
using UnityEngine;

namespace Template
{ 
public class ExpManager : MonoBehaviour
    {
        #region functions
        public static ExpManager instance;
        public bool activeSafetTools;
        private void Awake()
        {
            instance = this;

        }
        public void SetSafetTools(bool value)
        {
            activeSafetTools = value;
        }
        public void ReverseSafetyTools()
        {
            activeSafetTools = !activeSafetTools;
        }
        public void ResetSafetytools()
        {
            // Panel index 4 is opened only while the instruction list reports IsSafetyTools;
            // otherwise nothing happens.
            if (ListInstructionsManager.instance.IsSafetyTools)
                UIReferncePanels.instance.ActivePanel(4, true);
        }
        #endregion
    }
}
