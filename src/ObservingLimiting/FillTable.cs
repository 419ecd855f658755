/*
 * Opens the first panel in UIReferences when the table button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace ObservingLimiting
{
    public class FillTable : MonoBehaviour
    {
        public Button tableButton;

        private void Awake()
        {
            // Registered in Awake, so the listener exists before any Start code runs.
            tableButton.onClick.AddListener(OpenTable);
        }
        /// <summary>
        /// open base table
        /// </summary>
        void OpenTable()
        {
           UIReferences.instance.panels[0].SetActive(true);
        }
    }
}
