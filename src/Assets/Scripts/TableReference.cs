using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Refraction
{
    [System.Serializable]
    public class Row
    {
        public TMP_Text[] column;
    }

    /// <summary>
    /// One language's copy of the refraction table: its cells by row, its background per language, the rows to
    /// swap for right-to-left, and the input fields where the sines and the refractive index are typed.
    /// </summary>
    public class TableReference : MonoBehaviour
    {
        public Row[] rows;
        [Header("0 is arabic and 1 english ")]
        public Sprite[] sprites;
        public Image backgroundImage;
        public GameObject[] rowsPositionBasedOnLangauge;
        public GameObject[] rowsPosition;
        public Validate.ValidateInputField[] tMP_InputValidators_sin;
        public Validate.ValidateInputField[] tMP_InputValidators_n2;

        private void Start()
        {
            TableManager.instance.AlignTableBasedOnLanguage();
        }
    }
}
