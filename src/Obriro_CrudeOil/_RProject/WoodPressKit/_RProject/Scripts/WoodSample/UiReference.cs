/*
 * Scene singleton holding the wood-sample UI panels and buttons. Start wires the buttons so each
 * one opens or closes its panel, and the last Awake to run sets instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace How_do_I_determine_the_density_of_some_objects
{
	public class UiReference : MonoBehaviour {
		public static UiReference instance;
		public GameObject graphButton;

		public GameObject woodDensityPanel;
		public GameObject woodDensityButton;

		public GameObject WoodTypePanel;
		public GameObject WoodTypeButton;

		public GameObject tablePanel,tableButton,closeTableButton;
		public GameObject LawsButton, LawsPanel,closeButton,closeLawysButton,closeDensityPanelButton;
		public GameObject densityButton, closeGraphButton;

		public GameObject activeGraphPanel;
		public List<Text> tableTextes;

		void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Every button used here must be assigned, since a missing one throws and leaves the
		/// buttons after it without listeners.
		/// </summary>
		void Start()
		{
			woodDensityButton.GetComponent<Button>().onClick.AddListener(ShowWoodDensityPanel);
			WoodTypeButton.GetComponent<Button>().onClick.AddListener(ShowWoodTypePanel);
			tableButton.GetComponent<Button>().onClick.AddListener(ShowTablePanel);
			LawsButton.GetComponent<Button>().onClick.AddListener(ShowLawsPanel);
			closeTableButton.GetComponent<Button>().onClick.AddListener(CloseTablePanel);
			closeButton.GetComponent<Button>().onClick.AddListener(CloseActivePanel);
			closeDensityPanelButton.GetComponent<Button>().onClick.AddListener(CloseDensityPanel);
			closeLawysButton.GetComponent<Button>().onClick.AddListener(CloseLawsPanel);
        }
		void ShowWoodDensityPanel()
		{
			woodDensityPanel.SetActive(true);
		}

        void ShowLawsPanel()
        {
            LawsPanel.SetActive(true);
        }
        void CloseLawsPanel()
        {
            LawsPanel.SetActive(false);
        }
        void ShowWoodTypePanel()
		{

			WoodTypePanel.SetActive(true);
		}

		void ShowTablePanel()
		{
			tablePanel.SetActive(true);
		}

		void CloseTablePanel()
		{
			tablePanel.SetActive(false);
		}

		/// <summary>
		/// Closes whatever panel is the parent of closeButton, so moving the button changes which
		/// panel it closes.
		/// </summary>
		void CloseActivePanel()
		{
			closeButton.transform.parent.gameObject.SetActive(false);
		}

        /// <summary>
        /// Like CloseActivePanel, this closes the parent of its own button.
        /// </summary>
        void CloseDensityPanel()
        {
            closeDensityPanelButton.transform.parent.gameObject.SetActive(false);
        }
    }
}
