/*
 * Hooks the assigned button in Awake so that each click sends a fixed "Restart End Experiment
 * Button pressed" statement with the pressed verb, if an XAPISender exists.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class SetEventReplay : MonoBehaviour
    {

        public Button button;
        void Awake()
        {
            button.onClick.AddListener(ApplyEvent);
        }

        void ApplyEvent()
        {
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Restart End Experiment Button pressed","http://future-learning.info/xAPI/verb/pressed",string.Empty);
            }
        }

    }
}
