/*
 * Holds the position a draggable answer item belongs at and shows its text through FixArabicText.
 * The three SetData overloads differ only in whether they also set a sprite or a line spacing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Quiz
{
    public class DraggabelItemData : MonoBehaviour
    {
        /// <summary>
        /// CheckAnswer compares this with a child position, and DropZone compares it with the
        /// zone's orderIndex.
        /// </summary>
        public int correctOrderIndex;
        public TextMeshProUGUI textUi;
        public Image image;

        public void SetData(int orderIndex, string msg)
        {
            correctOrderIndex = orderIndex;
            textUi.text = AutoLocalization.LanguageManager.instance.FixArabicText(msg);
        }

        public void SetData(int orderIndex, string msg,Sprite sprite)
        {
            correctOrderIndex = orderIndex;
            textUi.text = AutoLocalization.LanguageManager.instance.FixArabicText(msg);
            image.sprite = sprite;
        }

        public void SetData(int orderIndex, string msg,int lineSpace)
        {
            correctOrderIndex = orderIndex;
            textUi.text = AutoLocalization.LanguageManager.instance.FixArabicText(msg);
            this.textUi.lineSpacing = lineSpace;
        }


    }
}
