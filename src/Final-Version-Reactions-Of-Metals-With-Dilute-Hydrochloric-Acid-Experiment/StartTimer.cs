/*
 * Starts the shared Timer and shows the timer panel.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid
{
    public class StartTimer : MonoBehaviour
    {
        public void playTimer()
        {
            Timer.instance.StartTimer();
            UIReferncePanels.instance.timerPanel.SetActive(true);
        }
    }
}
