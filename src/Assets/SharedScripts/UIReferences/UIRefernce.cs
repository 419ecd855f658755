/*
 * Keeps Inspector references to table panels, buttons and texts, and publishes itself as a static
 * instance in Awake so other scripts can reach them. In Start it wires the table and result-table
 * buttons to open their panels. It also hooks every retry and end button to the experiment
 * manager's ReTry and EndExp. The remaining methods only switch tablePanel or resultTable on or
 * off.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BufferSolution
{
    public class UIRefernce : MonoBehaviour
    {


        /// <summary>
        /// Set in Awake; with several copies in a scene, the last one to wake wins.
        /// </summary>
        public static UIRefernce instance;
        #region panels
        [Header("Panels")]
        public GameObject tablePanel;
        public GameObject reTryPanel;
        public GameObject resultTable;
        public ExperimentManager experimentManager;
        #endregion


        #region Buttons
        [Header("Buttons")]

        public Button tableButton;
        public Button resultTableButton;
        public Button backButton;
        public Button backButton1;
        public Button[] retryExpButton;
        public Button[] endExpButton;
        public Button[] selectMaterielButtons;
     
        #endregion
        #region Texts
      
        [Header("Texts")]
     
        public List<Text> tableTexts;

       
        #endregion
        void Awake()
        {
            instance = this;
        }
        // Start is called before the first frame update
        void Start()
        {
            tableButton.onClick.AddListener(ShowTable);
            resultTableButton.onClick.AddListener(ShowResultTable);

            // The loop length comes from retryExpButton, and endExpButton is indexed with the same
            // i, so endExpButton needs at least as many entries.
            for (int i = 0; i < retryExpButton.Length; i++)
            {
                retryExpButton[i].onClick.AddListener(experimentManager.ReTry);
                experimentManager.objectName = "beakerBasedOnUser1";
                endExpButton[i].onClick.AddListener(experimentManager.EndExp);
           
            }
        }




        public void ShowTable()
        {
            tablePanel.SetActive(true);
        }
        public void HideTable() {
            tablePanel.SetActive(false);

        }
        /// <summary>
        /// Public way to hide resultTable; it does the same as the private HideResultTable below.
        /// </summary>
        public void HideSecondTable()
        {
            resultTable.SetActive(false);
        }
        public void ShowResultTable()
        {
            resultTable.SetActive(true);

        }
        void HideResultTable()
        {
            resultTable.SetActive(false);
        }

    }
}
