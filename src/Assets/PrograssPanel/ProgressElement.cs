/*
 * Fills one progress-list row with a number and a title, and tints its state image to show whether
 * that step has been reached.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ProgressPanel
{
    public class ProgressElement : MonoBehaviour
    {
        public int index;

        [SerializeField]
        private TextMeshProUGUI nText;
        [SerializeField]
        private TextMeshProUGUI tText;

        [SerializeField]
        private Image state;
        [SerializeField]
        private Color active;
        [SerializeField]
        private Color inActive;
        public void SetValues(int n, string t)
        {
            index = n;
            nText.text = n.ToString();
            tText.text = t;

            // The comparison is inclusive: with currentIndex 2, rows 0 to 2 get the active colour
            // and row 3 the inactive one. Nothing here recolours the row later.
            if (Template.ListInstructionsManager.instance.currentIndex >= index)
            {
                state.color = active;
            }
            else
            {
                state.color = inActive;
            }
        }
    }
}
