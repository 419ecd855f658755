/*
 * Plain data holder for a sortable item: its correct position in trueSortIndex plus the text and
 * image components that show it.
 */
using UnityEngine;

namespace QuizFive
{
    public class DraggableItem : MonoBehaviour
    {
        public int trueSortIndex;

        public TMPro.TextMeshProUGUI text;

        public TMPro.TextMeshProUGUI downText;

        public UnityEngine.UI.Image img;
    }
}
