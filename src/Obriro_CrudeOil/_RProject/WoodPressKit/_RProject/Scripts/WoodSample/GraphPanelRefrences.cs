/*
 * Singleton that shows or hides the graph panel for the current wood sample, using
 * WoodSampleRefernces.currrentIndex as the index into graphPanel; the last Awake to run sets
 * instance.
 */
using UnityEngine;

namespace How_do_I_determine_the_density_of_some_objects
{
	public class GraphPanelRefrences : MonoBehaviour
	{
		public static GraphPanelRefrences instance;
		public GameObject[] graphPanel;
		void Awake()
		{
			instance = this;
        }

		public void ActiveGraph()
		{
			graphPanel[WoodSampleRefernces.instance.currrentIndex].SetActive(true);
		}
		public void CloseGraph()
		{
			graphPanel[WoodSampleRefernces.instance.currrentIndex].SetActive(false);
		}
	}
}
