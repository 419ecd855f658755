/*
 * Button that picks a wood sample by index, once per sample. A click on an unused sample marks it
 * done, activates it, hides the picker, resets the table and reopens the later measurement steps.
 * When every sample has been picked, the sample button is made non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;


namespace How_do_I_determine_the_density_of_some_objects
{
	using Wood;
	public class PickWoodTypeButton : MonoBehaviour {

		Button button;
		public int index;
		int indexWood=3;
        bool once;
        void Awake()
        {

            button = GetComponent<Button>();
        }
        void Start () {

			button.onClick.AddListener(ButtonClick);
		}
		void ButtonClick()
		{
			if (WoodSampleRefernces.instance.doneWoodIndex[index])
			{
                Template.MessageRobot.instance.ShowTextMessageWith("ChosenWoodType", false, 3f);
                return;
			}
			WoodSampleRefernces.instance.doneWoodIndex[index] = true;
			WoodSampleRefernces.instance.ActiveCurrentSample(index);
            transform.parent.gameObject.SetActive(false);
			TableManager.instance.Reset();
            // Clears step and instruction flags from indexWood + 1 up to index + 6 (e.g. index 0
            // reopens steps 4 to 6), then rewinds the instruction list to indexWood.
            for (int i = indexWood + 1; i < index + 7; i++)
            {
                StepsOrderManager.instance.steps[i].stepCompleted=false;
                Template.ListInstructionsManager.instance.instructionsLanguages[Template.SettingsManager.instance.LanguageIndex].instructions[i].completed = false;
            }
            Template.ListInstructionsManager.instance.currentIndex =indexWood;
            StepsOrderManager.instance.StepCompleted();
            
			for (int i = 0; i < WoodSampleRefernces.instance.doneWoodIndex.Length; i++)
			{
				if (!WoodSampleRefernces.instance.doneWoodIndex[i])
				{
					return;
				}
			}
			WoodSampleRefernces.instance.sampleButton.GetComponent<Button>().interactable = false;
		}
	}
}
