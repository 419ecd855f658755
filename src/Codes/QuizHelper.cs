/*
 * Each time this object is enabled, it shows the instruction switcher only if the current
 * instruction step is marked completed, and hides it otherwise.
 */
using UnityEngine;

namespace Template
{
    public class QuizHelper : MonoBehaviour
    {
        private void OnEnable()
        {
            if (ListInstructionsManager.instance.Completed)
                ListInstructionsManager.instance.SetActiveSwitcher(true);
            else
                ListInstructionsManager.instance.SetActiveSwitcher(false);
        }
    }
}
