/*
 * Sets the shared manager's currentIndex back to 0 without redrawing the screen.
 */
using UnityEngine;

namespace MicroScope
{
    public class ResetLensIndex : MonoBehaviour
    {
        public void SetInit()
        {
            LensMicroScopeManager.instance.currentIndex = 0;
        }
    }

}
