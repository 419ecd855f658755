/*
 * Swaps the table background to the sprite for the current language index. For any index of 1 or
 * more, it also moves the rows into reversed order.
 */
using UnityEngine;

namespace Template
{
    public class TableManager : MonoBehaviour
    {
        public static TableManager instance;
        public TableReference tableUiReference;

        private void Awake()
        {
            instance = this;
        }

        public void AlignTableBasedOnLanguage()
        {
            tableUiReference.backgroundImage.sprite = tableUiReference.sprites[SettingsManager.instance.OtherLanguageIndex];
            if (SettingsManager.instance.OtherLanguageIndex < 1)
            {
                return;
            }
            // Row i takes the position of entry length-1-i; with 3 entries, row 0 goes to entry 2
            // and row 2 to entry 0.
            var length = tableUiReference.rowsPositionBasedOnLangauge.Length;
            var debunedIndex = length - 1;
            for (int i = 0; i < length; i++)
            {
                tableUiReference.rowsPosition[i].transform.position = tableUiReference.rowsPositionBasedOnLangauge[debunedIndex].transform.position;
                debunedIndex--;
            }

        }
    }
}
