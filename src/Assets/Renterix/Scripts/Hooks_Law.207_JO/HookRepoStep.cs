/*
 * Swaps one hook object for another by hiding oldHook and showing newHook; repeated calls leave
 * the same state.
 */
using Template;
using UnityEngine;

namespace Hooks_Law_207_JO
{
    public class HookRepoStep : MonoBehaviour
    {
        public GameObject oldHook;
        public GameObject newHook;

        public void HookStep()
        {
            oldHook.SetActive(false);
            newHook.SetActive(true);
        }
    }
}
