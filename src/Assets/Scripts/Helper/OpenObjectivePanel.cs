/*
 * Reports each press of the assigned objective button as an LRS event through XAPISender, but only
 * when that sender exists.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class OpenObjectivePanel : MonoBehaviour
    {
        public Button button;
        private void Awake()
        {
            button.onClick.AddListener(SetEventObjective);
        }
        public void SetEventObjective()
        {
            if (XAPISender.instance)
            {
                XAPISender.instance.SendLRSEvent("Objective Button pressed", ID.pressed, string.Empty);
            }
        }
    }
}
