/*
 * Generic panel helpers for UI events: open or close Panel, doing nothing if none is assigned, and
 * move the step order forward through StepsOrderManager.
 */
using UnityEngine;


namespace How_do_I_determine_the_density_of_some_objects
{
	using Wood;
	public class UiScripts : MonoBehaviour {

		public GameObject Panel;

		public void OpenPanel()
		{
			if (Panel != null)
			{
				Panel.SetActive(true);
			}
		}

		public void ClosePanel()
		{
			if (Panel != null)
			{
				Panel.SetActive(false);
			}
		}
		public void NextStep()
		{
			StepsOrderManager.instance.StepCompleted();
		}
	}
}
