/*
 * Holds the UI references for a fill-in table and closes the table once every input field is
 * marked completed. Start asks TableManager to align the layout, which relies on TableManager's
 * Awake having already run, and hooks the close button. The close handler counts completed
 * TableItemInput flags. When all are set, it activates and deactivates the listed objects and
 * hides the table.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Template
{
    [System.Serializable]
    public class Row
    {
        public Text[] col;
    }
    public class TableReference : MonoBehaviour
    {

        [Header("UI Reference")]
        public Row[] rows;
        [Header("0 is arabic and 1 english ")]
        public Sprite[] sprites;
        public TMP_InputField[] inputFields;
        public Image backgroundImage;
        public Button closeButton;
        public GameObject[] activeAfterClose;
        public GameObject[] inActiveAfterClose;

        [Header("Position Reference Where ennglish sould be 1 and arabic")]
        public GameObject[] rowsPositionBasedOnLangauge;
        public GameObject[] rowsPosition;

        public bool fillCompleted;

        int counter;
        private void Start()
        {
            TableManager.instance.AlignTableBasedOnLanguage();
            closeButton.onClick.AddListener(CloseButonClick);
        }


        /// <summary>
        /// Every entry in inputFields needs a TableItemInput. With no inputs, a count of 0 already
        /// meets the length, so closing succeeds.
        /// </summary>
        public void ChckCompleted()
        {
            counter = 0;
            foreach (var item in inputFields)
            {
                if (item.GetComponent<TableItemInput>().stepCompleted)
                {
                    counter++;
                }
            }

            if (counter >= inputFields.Length)
            {
                fillCompleted = true;
            }
        }

        void CloseButonClick()
        {
            ChckCompleted();
            // counter still holds the value ChckCompleted just computed.
            if (counter >= inputFields.Length)
            {
                foreach (var item in activeAfterClose)
                {
                    item.SetActive(true);
                }
                foreach (var item in inActiveAfterClose)
                {
                    item.SetActive(false);
                }
                gameObject.SetActive(false);
            }
        }

    }
}
